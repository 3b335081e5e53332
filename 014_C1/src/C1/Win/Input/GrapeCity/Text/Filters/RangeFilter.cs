using System;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 指定の範囲の文字を入力許可にします
	/// </summary>
	[Serializable]
	internal class RangeFilter : CharacterFilter
	{
		private char _startChar;
		private char _endChar;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="startChar"></param>
		/// <param name="endChar"></param>
		public RangeFilter(char startChar, char endChar)
		{
			_startChar = startChar;
			_endChar = endChar;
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
			// Both bounds are inclusive and compared as single UTF-16 units, so a supplementary
			// character is never matched as a whole.
			if (sText[nIndex] >= _startChar &&
				sText[nIndex] <= _endChar)
			{
				nCharSize = 1;
				return true;
			}
			return base.Matches(sText, nIndex, out nCharSize);
		}

	}
}
