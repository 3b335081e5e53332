using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// ひらがな判定フィルタ
	/// </summary>
	[Serializable]
	internal class HiraganaFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HiraganaFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字がひらがなか判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		/// <returns>ひらがななら true</returns>
		public override bool Matches(String s, int index, out int size)
		{
			// Only hiragana passes with size 1; every other character is rejected through the
			// base.
			if (CharHelper.IsHiragana(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
