using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 半角の文字記号に限定。
	/// </summary>
	[Serializable]
	internal class HalfWidthSymbolsFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HalfWidthSymbolsFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字が半角の文字記号か判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		public override bool Matches(String s, int index, out int size)
		{
			// Requires both half width and symbol class; all other characters are rejected through
			// the base with size 1.
			if (!CharHelper.IsFullWidth(s[index]) && CharHelper.IsSymbol(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
