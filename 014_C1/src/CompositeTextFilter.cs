/*
 * Splits a filter format at its '^' into an allow part and an exclude part, each held by an
 * EscapedTextFilter. Setting FilterFormat rebuilds both through ApplyFormat, SplitFormat and
 * CreateFilter, and puts the previous pair back if any step throws. Matches lets tab, CR and LF
 * follow Include, rejects a character the exclude filter matches, and otherwise defers to the
 * allow filter. TransformElement and GetFilters gather FormatFilter children from both parts.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using C1.Framework;
using C1.Win.Input.GrapeCity.Resources;
using C1.Win.Input.GrapeCity.Text.Filters;

internal class CompositeTextFilter : CharacterFilter
{
	private EscapedTextFilter _filter, _antiFilter;
	private string _format = string.Empty;

	public CompositeTextFilter()
	{
		_filter = new EscapedTextFilter();
	}

	#region ** properties

	/// <summary>
	/// 編集可否フォーマットのカスタマイズ
	/// </summary>
	public string FilterFormat
	{
		get { return _format; }
		set
		{
			if (FilterFormat != value)
			{
				// Both filters are cleared before ApplyFormat because it assigns only the ones the
				// new format needs; on failure the old pair comes back and _format keeps its old
				// value.
				var backupFilter = this._filter;
				var backupAntiFilter = this._antiFilter;
				try
				{
					this._filter = null;
					this._antiFilter = null;
					ApplyFormat(value);
				}
				catch
				{
					this._filter = backupFilter;
					this._antiFilter = backupAntiFilter;
					throw;
				}
				_format = value;
			}
		}
	}

	/// <summary>
	/// 該当フィルタ
	/// </summary>
	private EscapedTextFilter Filter
	{
		get { return _filter; }
		set { _filter = value; }
	}

	/// <summary>
	/// 排除フィルタ
	/// </summary>
	private EscapedTextFilter AntiFilter
	{
		get { return _antiFilter; }
		set { _antiFilter = value; }
	}

	private bool hasFilter
	{
		get { return (_filter != null); }
	}

	private bool hasAntiFilter
	{
		get { return (_antiFilter != null); }
	}
	#endregion

	#region ** implement abstract methods

	public override bool Matches(string sText, int nIndex, out int nCharSize)
	{
		nCharSize = 1;
		Char c = sText[nIndex];
		//改行とタブは Include の値に従う
		switch ((int)c)
		{
			case 9: //タブ
			case 13:  //キャリッジリターン
			case 10:    //改行
				return Include;
		}
		//排除フィルタに該当すれば false
		if (hasAntiFilter && AntiFilter.Matches(sText, nIndex, out nCharSize))
		{
			return false;
		}
		//該当フィルタがあればその判定結果
		if (hasFilter)
		{
			return Filter.Matches(sText, nIndex, out nCharSize);
		}
		// Reached only when there is no allow filter, where this expression is true, so any
		// character the exclude filter did not reject is accepted.
		return !hasAntiFilter || !hasFilter;
	}

	public override string TransformElement(string target, int pos, ref int effectPos, out bool isEdit)
	{
		// The FormatFilter children of both parts are merged into one format string and applied by
		// a new FormatFilter on every call.
		string format = FormatFilter.CreateFormatString(GetFilters<FormatFilter>().ToArray());
		FormatFilter formatFilter = new FormatFilter
		{
			Format = format
		};
		return formatFilter.TransformElement(target, pos, ref effectPos, out isEdit);

	}

	#endregion

	public override List<T> GetFilters<T>()
	{
		var result = base.GetFilters<T>();
		if (_filter != null)
		{
			result.AddRange(_filter.GetFilters<T>());
		}
		if (_antiFilter != null)
		{
			result.AddRange(_antiFilter.GetFilters<T>());
		}
		return result;
	}

	#region ** implement virtual methods

	protected virtual void ApplyFormat(string format)
	{

		if (string.IsNullOrEmpty(format))
		{
			this._filter = CreateFilter(format);
			return;
		}

		// A lone "^" makes only an exclude filter, whose TextFilter mask is All, so it matches and
		// Matches rejects every character other than tab, CR and LF.
		if (format == "^")
		{
			//先頭が ^ は排除フィルタ扱い
			this._antiFilter = CreateFilter(format);
			return;
		}

		//中程に^が入っていたらそれ以降も排除フィルタの扱い
		String antiFormat = String.Empty, orgFormat = String.Empty;
		// For example "A^9" gives orgFormat "A" and antiFormat "^9": half-width digits are
		// rejected and everything else must pass "A".
		SplitFormat(format, out orgFormat, out antiFormat);
		if (String.IsNullOrEmpty(antiFormat))
		{
			this._filter = CreateFilter(orgFormat);
		}
		else
		{
			this._antiFilter = CreateFilter(antiFormat);
			// Format "^9" leaves orgFormat empty, so no allow filter is made and every character
			// the exclude part misses is accepted.
			if (!String.IsNullOrEmpty(orgFormat))
			{
				this._filter = CreateFilter(orgFormat);
			}
		}
	}

	/// <summary>
	/// ^をセパレータにOrgFormatとAntiFormatの二つをつくる
	/// </summary>
	/// <param name="format"></param>
	/// <param name="orgFormat"></param>
	/// <param name="antiFormat"></param>
	private static void SplitFormat(String format, out String orgFormat, out String antiFormat)
	{
		//中程に^が入っていたらそれ以降も排除フィルタの扱い
		const char escape = '\\';

		//文字列が空文字だったら空文字返しておしまい
		if (String.IsNullOrEmpty(format))
		{
			orgFormat = format;
			antiFormat = format;
			return;
		}

		//中程に^が入ってる処理開始
		int nest = 0;
		StringBuilder _orgFormat = new StringBuilder();
		StringBuilder _antiFormat = new StringBuilder();

		for (int i = 0; i < format.Length; i++)
		{
			Char c = format[i];
			// An escape and the character after it go together to the current side, so an escaped
			// '^' does not split the format; a trailing escape throws.
			if (c == escape)
			{
				if (i == format.Length - 1)
				{
					//最後にあったら排除
					throw new ArgumentException(SR<Strings>.GetString(CultureInfo.CurrentUICulture, "Exception.TextFilter.Format.Invalid"));
				}
				else
				{
					//エスケープ文字と次の文字をそのまま渡す
					if (nest == 0)
					{
						_orgFormat.Append(c);
						_orgFormat.Append(format[i + 1]);
					}
					else
					{
						_antiFormat.Append(c);
						_antiFormat.Append(format[i + 1]);
					}
					i++;
					continue;
				}
			}
			else if (c == '^')
			{
				//中に無効化文字列が入ったので
				nest++;
				// A second unescaped '^' throws, so a format has at most one exclude part.
				if (nest > 1)
				{
					throw new ArgumentException(SR<Strings>.GetString(CultureInfo.CurrentUICulture, "Exception.TextFilter.Format.DuplicatedChar", new object[] { '^' }));
				}
			}
			else
			{
				//なかに入ってなかったら入力可能文字列
				if (nest == 0)
				{
					_orgFormat.Append(c);
				}
				else
				{
					_antiFormat.Append(c);
				}
			}
		}
		if (nest == 1)
		{
			// The exclude part gets its '^' back at the front so that TextFilter.ApplyFormat sets
			// Include false for it.
			_antiFormat.Insert(0, '^');
		}



		orgFormat = _orgFormat.ToString();
		antiFormat = _antiFormat.ToString();
	}

	/// <summary>
	/// Setting Format runs the new filter's ApplyFormat, so a bad part throws here and FilterFormat
	/// then restores the old filters.
	/// </summary>
	protected virtual EscapedTextFilter CreateFilter(string format)
	{
		return new EscapedTextFilter
		{
			Format = format
		};
	}

	#endregion
}
