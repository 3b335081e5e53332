using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 全角の文字記号のみに限定。
	/// </summary>
	[Serializable]
	internal class FullWidthSymbolsFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FullWidthSymbolsFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字が全角の文字記号か判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		public override bool Matches(String s, int index, out int size)
		{
			// Requires both full width and symbol class; otherwise falls back to the base, which
			// rejects with size 1.
			if (CharHelper.IsFullWidth(s[index]) && CharHelper.IsSymbol(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
