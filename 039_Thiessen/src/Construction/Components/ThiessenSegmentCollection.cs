/*
 * Keeps segments in a single flat list, in insertion order and indexable, and also grouped by
 * parent ID, while summing their lengths into TotalLength. Add files each segment under the parent
 * ID it is given and creates that group on first use. PrecreateForParent creates an empty group in
 * advance, so the parent appears in ParentIds even when it has no segments.
 */
using System.Collections;
using System.Collections.Generic;

namespace Thiessen.Construction.Components
{
	public class ThiessenSegmentCollection: IThiessenSegmentCollection
	{
		public void Add(IThiessenSegment segment, string parentId)
		{
			IList<IThiessenSegment> segments;

			if (!m_segmentsByParent.TryGetValue(parentId, out segments))
			{
				m_segmentsByParent[parentId] = segments = new List<IThiessenSegment>();
			}

			segments.Add(segment);
			m_segments.Add(segment);
			// The total is a running sum updated on each Add, so it stays in step with the list
			// without walking it again.
			TotalLength += segment.GetLength();
		}

		public double TotalLength { get; private set; }

		public void PrecreateForParent(string parentId)
		{
			if (!ContainsParent(parentId))
			{
				m_segmentsByParent[parentId] = new List<IThiessenSegment>();
			}
		}

		public bool ContainsParent(string parentId)
		{
			return m_segmentsByParent.ContainsKey(parentId);
		}

		public int SegmentsCount
		{
			get { return m_segments.Count; }
		}

		public IThiessenSegment this[int index]
		{
			get { return m_segments[index]; }
		}

		public IList<IThiessenSegment> GetSegmentsByParent(string parentId)
		{
			IList<IThiessenSegment> res;
			// Returns null, not an empty list, for an unknown parent ID. A parent that was created
			// in advance yields an empty list.
			m_segmentsByParent.TryGetValue(parentId, out res);
			return res;
		}

		public IEnumerable<string> ParentIds
		{
			get { return m_segmentsByParent.Keys; }
		}

		public IEnumerator<IThiessenSegment> GetEnumerator()
		{
			return m_segments.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private readonly IList<IThiessenSegment> m_segments = new List<IThiessenSegment>();
		private readonly IDictionary<string, IList<IThiessenSegment>> m_segmentsByParent = new Dictionary<string, IList<IThiessenSegment>>();
	}
}
