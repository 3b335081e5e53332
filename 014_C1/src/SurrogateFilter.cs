using System;
using C1.Win.Input.GrapeCity.Text.Filters;

/// <summary>
/// サロゲート文字の入力を許可します
/// </summary>
internal class SurrogateFilter : CharacterFilter
{
	/// <summary>
	/// このクラスで実装されるフィルタ処理
	/// </summary>
	/// <param name="sText"></param>
	/// <param name="nIndex"></param>
	/// <param name="nCharSize"></param>
	/// <returns></returns>
	public override bool Matches(string sText, int nIndex, out int nCharSize)
	{
		// Each surrogate half is accepted on its own, with size 1, so a pair passes as two
		// separate matches.
		if (Char.IsSurrogate(sText, nIndex))
		{
			nCharSize = 1;
			return true;
		}
		else
		{
			return base.Matches(sText, nIndex, out nCharSize);
		}
	}
}
