/*
 * Combines child filters so that a position passes only when each child's Matches result equals
 * that child's own Include. The reported size is the largest size among the children evaluated,
 * and never less than 1. GetFilters flattens nested filters depth first. TransformElement uses it
 * to merge the formats of every FormatFilter found, then converts through a temporary FormatFilter
 * built from the merged format.
 */
using System;
using System.Collections.Generic;

namespace C1.Win.Input.GrapeCity.Text.Filters
{
	/// <summary>
	/// 交差フィルタ
	/// </summary>
	[Serializable]
	internal class IntersectFilter : CharacterFilter
	{
		/// <summary>
		/// Kept as the reference passed in; a null or empty array makes Matches fall back to the
		/// base, which rejects.
		/// </summary>
		private CharacterFilter[] _filters;	// 評価対象フィルタ配列

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="filters">フィルタ配列</param>
		public IntersectFilter(CharacterFilter[] filters)
		{
			_filters = filters;
		}

		/// <summary>
		/// 指定位置の文字が交差セットに含まれるか判定する
		/// </summary>
		/// <param name="s">テスト文字列</param>
		/// <param name="index">テスト開始位置</param>
		/// <param name="size">テスト文字列長(下位フィルタの最大長を返します)</param>
		/// <returns>全フィルタに合致すればtrue</returns>
		public override bool Matches(String s, int index, out int size)
		{
			size = 1;
			if (_filters == null || _filters.Length == 0)
				return base.Matches(s, index, out size);

			for (int i = 0; i < _filters.Length; i++)
			{
				int newSize;
				bool rtn = _filters[i].Matches(s, index, out newSize);
				// Child sizes 1 and 2 give 2; after an early failure, only the children checked so
				// far count.
				size = Math.Max(size, newSize);		// 下位フィルタの最大値で上書きする
				// Each child is judged in its own mode, so an exclude-mode child passes on a
				// non-match.
				if (rtn != _filters[i].Include)
					return false;
			}
			return true;
		}

		/// <summary>
		/// このオブジェクト内で有効なCharacterFilterのリストを取得します。
		/// 具体的には、Intersectするか(つまりIntersectFilter)、
		/// thisそのものでとれるならthisだけのListを取得し、
		/// 他の所ならEmptyを返します。
		/// </summary>
		public override List<T> GetFilters<T>()
		{
			// This object comes first if it is a T, then each child's own list, recursively.
			List<T> ret = base.GetFilters<T>();
			if (_filters != null && _filters.Length > 0)
			{
				for (int i = 0; i < _filters.Length; i++)
				{
					ret.AddRange(_filters[i].GetFilters<T>());
				}
			}
			return ret;
		}

		/// <summary>
		/// 指定位置の文字を、全フィルタの交差書式で変換した文字列を返す。
		/// </summary>
		/// <param name="s">対象文字列</param>
		/// <param name="index">対象文字位置</param>
		/// <param name="part">変換対象の文字列長</param>
		/// <param name="oflag">これ以降、変換に成功する見込みが無い場合true</param>
		/// <returns>変換後の文字列</returns>
		public override string TransformElement(string s, int index, ref int part, out bool oflag)
		{
			// 文字変換には全フィルタが含まれている必要があります
			// つまり、IntersectFilter中にIntersectFilterが含まれていても良し
			string format = FormatFilter.m_d(this.GetFilters<FormatFilter>().ToArray());
			// A new filter is built on every call from the merged format of all FormatFilter
			// children.
			FormatFilter tmpFilter = new FormatFilter() { Format = format };
			return tmpFilter.TransformElement(s, index, ref part, out oflag);
		}
	}
}
