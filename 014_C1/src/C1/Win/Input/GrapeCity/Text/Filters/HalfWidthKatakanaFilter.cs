using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 半角カタカナ判定フィルタ
	/// </summary>
	[Serializable]
	internal class HalfWidthKatakanaFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HalfWidthKatakanaFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字がカタカナかつ半角文字か判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		public override bool Matches(String s, int index, out int size)
		{
			// Half-width katakana only; full-width katakana and other half-width characters are
			// rejected through the base.
			if (!CharHelper.IsFullWidth(s[index]) && CharHelper.IsKatakana(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
