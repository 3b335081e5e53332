/*
 * Wraps a segment collection and keeps a separate ParentIds list in registration order.
 * RegisterParentIdIfRequired adds each parent ID once, both as an empty group and to the list.
 * RegisterSegment files a segment under its ParentID but does not add that ID to ParentIds, so
 * register the parent first.
 */
using System.Collections.Generic;
using Thiessen;
using Thiessen.CoreGeometry;

namespace Thiessen.Construction.Components
{
	public class ThiessenSegmentRegistry: IThiessenSegmentRegistry
	{
		public ThiessenSegmentRegistry()
		{
			ParentIds = new List<string>();
			ThiessenSegments = new ThiessenSegmentCollection();
		}

		public void RegisterParentIdIfRequired(string parentId)
		{
			if (!ThiessenSegments.ContainsParent(parentId))
			{
				ThiessenSegments.PrecreateForParent(parentId);
				ParentIds.Add(parentId);
			}
		}

		public void RegisterSegment(IThiessenSegment newSegment)
		{
			ThiessenSegments.Add(newSegment, newSegment.ParentID);
		}

		public int RegisteredSegmentsCount
		{
			get { return ThiessenSegments.SegmentsCount; }
		}

		public List<string> ParentIds { get; private set; }
		public IThiessenSegmentCollection ThiessenSegments { get; private set; }
	}
}
