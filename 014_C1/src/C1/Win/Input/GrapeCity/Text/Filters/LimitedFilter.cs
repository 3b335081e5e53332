using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 指定された文字のみ編集を許可したり入力を不許可にします
	/// </summary>
	[Serializable]
	internal class LimitedFilter : CharacterFilter
	{
		private string _includeChars = string.Empty;
		private string _excludeChars = string.Empty;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="includeChars"></param>
		/// <param name="excludeChars"></param>
		public LimitedFilter(string includeChars, string excludeChars)
		{
			_includeChars = includeChars;
			_excludeChars = excludeChars;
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
			//_includeCharsに入っている、または_excludeCharsに入っていない場合true
			if ((_includeChars != "" && _includeChars.IndexOf(sText[nIndex]) > -1) ||
				(_excludeChars != "" && _excludeChars.IndexOf(sText[nIndex]) == -1))
			{
				nCharSize = 1;
				return true;
			}
			return base.Matches(sText, nIndex, out nCharSize);
		}
	}
}
