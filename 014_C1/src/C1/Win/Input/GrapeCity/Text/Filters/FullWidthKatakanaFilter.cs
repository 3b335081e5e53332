using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 全角カタカナ判定フィルタ
	/// </summary>
	[Serializable]
	internal class FullWidthKatakanaFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FullWidthKatakanaFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字が全角かつカタカナか判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		public override bool Matches(String s, int index, out int size)
		{
			// Full-width katakana only; half-width katakana and hiragana are rejected through the
			// base with size 1.
			if (CharHelper.IsFullWidth(s[index]) && CharHelper.IsKatakana(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
