/*
 * Segments kept in order and grouped by parent ID, with a total length. Parent groups can be
 * created empty in advance, tested for and fetched.
 */
using System.Collections.Generic;

namespace Thiessen
{
	public interface IThiessenSegmentCollection : IEnumerable<IThiessenSegment>
	{
		void Add( IThiessenSegment segment, string parentId );

		double TotalLength { get; }

		int SegmentsCount { get; }

		IEnumerable<string> ParentIds { get; }

		void PrecreateForParent( string parentId );
		bool ContainsParent( string parentId );

		IThiessenSegment this[ int index ] { get; }

		IList<IThiessenSegment> GetSegmentsByParent( string parentId );
	}
}
