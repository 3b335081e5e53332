using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 半角判定フィルタ
	/// </summary>
	[Serializable]
	internal class HalfWidthFilter : CharacterFilter
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public HalfWidthFilter()
		{
		}

		/// <summary>
		/// 指定位置の文字が半角文字か判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長</param>
		public override bool Matches(String s, int index, out int size)
		{
			// Every character that is not full width passes with size 1, including control
			// characters.
			if (!CharHelper.IsFullWidth(s[index]))
			{
				size = 1;
				return true;
			}

			return base.Matches(s, index, out size);
		}
	}
}
