using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 全角判定フィルタ
	/// </summary>
	[Serializable]
	internal class FullWidthFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public FullWidthFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字が全角文字か判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		public override bool Matches(String s, int index, out int size)
		{
			// Any full-width character passes with size 1; others fall to the base, which rejects.
			if (CharHelper.IsFullWidth(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
