/*
 * Decides whether the text element at a position passes a filter, and can substitute a converted
 * form when it does not. An element passes when the result of Matches equals Include, so one
 * subclass test serves both keep and reject modes. FilterAt always moves the index past the
 * element it examined and returns the kept or converted text, or string.Empty. FilterNextText puts
 * the index back when nothing passes. The base Matches accepts nothing and the base
 * TransformElement converts nothing, so subclasses supply the real tests.
 */
using System;
using System.Collections.Generic;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 指定文字列をフィルタリングなるクラス
	/// </summary>
	[Serializable]
	internal class CharacterFilter
	{
		/// <summary>
		/// True keeps characters that match; false inverts the test so only non-matching characters
		/// pass.
		/// </summary>
		private bool _include = true;
		/// <summary>
		/// When true, FilterAt looks for a converted replacement before rejecting an element.
		/// </summary>
		private bool _autoConvert = true;

		/// <summary>
		/// コンストラクタ(デフォルトでは含まれる文字以外を排除)。
		/// </summary>
		public CharacterFilter()
		{
		}

		/// <summary>
		/// フィルタの動作(含む：true、除く：false)を、設定、取得します。
		/// </summary>
		public bool Include
		{
			get
			{
				return this._include;
			}
			set
			{
				this._include = value;
			}
		}

		/// <summary>
		/// 自動変換プロパティ。
		/// </summary>
		public bool AutoConvert
		{
			get
			{
				return this._autoConvert;
			}
			set
			{
				this._autoConvert = value;
			}
		}

		/// <summary>
		/// 文字１文字が文字フィルタに合致しているか判定する。
		/// </summary>
		/// <param name="c">検査対象</param>
		/// <returns>パス判定(true:合格)</returns>
		public bool MatchesChar(char c)
		{
			int size;
			// The reported size is ignored because a one-character string is tested at position 0.
			return this.Matches(c.ToString(), 0, out size);
		}

		/// <summary>
		/// indexの所の文字をテストし、合格ならtrueを返します。
		/// </summary>
		/// <param name="s">対象文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		/// <returns>パス判定(true:合格)</returns>
		public virtual bool Matches(string s, int index, out int size)
		{
			// Size 1 lets callers still step forward one character after a rejection.
			size = 1;
			return false;
		}

		/// <summary>
		/// 文字列を判定し、合格なら文字列、不合格ならstring.Emptyを返す
		/// </summary>
		/// <param name="s">テスト対象文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <returns>合格なら文字列、不合格ならstring.Empty</returns>
		public string FilterNextText(string s, ref int index)
		{
			int part = 1;
			// FilterAt advances the index even on failure, so the start is saved and restored; for
			// example, index 3 rejected with part 1 becomes 4 and is reset to 3.
			int kpart = index;
			string ret = this.FilterAt(s, ref index, out part);
			if (string.IsNullOrEmpty(ret))
				index = kpart;
			return ret;
		}

		/// <summary>
		/// 文字列を判定し、合格なら文字列、不合格ならstring.Emptyを返す
		/// </summary>
		/// <param name="s">テスト対象文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="part">テスト分を返す</param>
		/// <returns>合格なら文字列、不合格ならstring.Empty</returns>
		public string FilterAt(string s, ref int index, out int part)
		{
			// Bad input still advances the index by one, so a scanning loop cannot stall here.
			if (s == null || s.Length == 0 || index < 0 || index >= s.Length)
			{
				part = 1;
				index++;
				return string.Empty;
			}

			string ret = string.Empty;
			part = 1;
			// Passing means the match result equals Include; with Include false and no match, the
			// part characters at index are kept unchanged.
			if (this.Matches(s, index, out part) == true && this.Include == true ||
				this.Matches(s, index, out part) == false && this.Include == false)
				ret = s.Substring(index, part);
			else
			{
				// Without AutoConvert a rejected element yields string.Empty, but the index still
				// moves by part.
				if (AutoConvert)
					ret = Convert(s, index, ref part);
			}

			// A subclass may report a size of 0, and this guard makes the index advance at least
			// one character.
			if (part == 0)
				part = 1;
			index += part;
			return ret;
		}

		/// <summary>
		/// Tries TransformElement first, accepting its output only if every element in it passes
		/// the same include or exclude test. Otherwise, unless oflag is set, it walks the
		/// candidates from CharSetBase.m_c's enumerator and returns the first candidate that fully
		/// passes.
		/// </summary>
		private string Convert(string s, int index, ref int part)
		{
			bool flag = false;
			bool oflag;

			string converted = this.TransformElement(s, index, ref part, out oflag);
			if (!string.IsNullOrEmpty(converted))
			{
				for (int idx = 0; idx < converted.Length; idx++)
				{
					int size = 1;
					flag = (Include) ? Matches(converted, idx, out size) : !Matches(converted, idx, out size);
					if (!flag)
						break;
					// The loop's own increment adds the last 1; a size of 2 at idx 0 moves to idx
					// 2.
					idx += size - 1;
				}

				// 文字変換した結果、OKであれば返す
				if (flag)
					return converted;
			}

			// oflag from TransformElement tells this method not to try the character-set variants.
			if (oflag)	// これ以降、変換に成功する見込み無し
				return string.Empty;

			CharSetBase set = CharSetBase.m_c(s, index);
			CharSetEnumerator en = set.GetEnumerator();
			while (en.MoveNextChars())
			{
				string val = new string(en.CurrentChars);

				for (int i = 0; i < val.Length; i++)
				{
					int size = 1;
					flag = (Include) ? Matches(val, i, out size) : !Matches(val, i, out size);
					if (!flag)
						break;
					i += size - 1;
				}

				// OKであれば変換した回数返す
				if (flag)
				{
					// part becomes the number of source characters the set covers, not the length
					// of val, so the caller's index skips exactly the consumed input.
					part = set.Chars.Length;
					return val;
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// 指定位置の文字を変換した文字列を返します。変換できない場合はstring.Emptyを返す。
		/// </summary>
		/// <param name="s">対象文字列</param>
		/// <param name="index">対象文字位置</param>
		/// <param name="part">変換対象の文字列長</param>
		/// <param name="oflag">これ以降、変換に成功する見込みが無い場合true</param>
		/// <returns>変換後の文字列</returns>
		public virtual string TransformElement(string s, int index, ref int part, out bool oflag)
		{
			oflag = false;
			return string.Empty;
		}

		/// <summary>
		/// このオブジェクト内で有効なCharacterFilterのリストを取得します。
		/// 具体的には、Intersectするか(つまりIntersectFilter)、
		/// thisそのものでとれるならthisだけのListを取得し、
		/// 他の所ならEmptyを返します。
		/// </summary>
		public virtual List<T> GetFilters<T>() where T : CharacterFilter
		{
			// Contains this only when it is a T; composite subclasses add their children.
			List<T> ret = new List<T>();
			T cast = this as T;
			if (cast != null)
				ret.Add(cast);
			return ret;
		}
	}
}
