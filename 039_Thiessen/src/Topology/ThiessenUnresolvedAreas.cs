/*
 * Collects unresolved areas in insertion order and keeps IncludedParentIds as the union of their
 * parent ids, updated on every Add.
 */
using System;
using System.Collections.Generic;
using Thiessen.Core.Classic.Fortune;

namespace Thiessen.Topology
{
	public class ThiessenUnresolvedAreas : IEnumerable<ThiessenUnresolvedArea>
	{
		public ThiessenUnresolvedAreas()
		{
			UnresolvedAreasList = new List<ThiessenUnresolvedArea>();
			IncludedParentIds = new FortuneHashSet<int>();
		}

		private IList<ThiessenUnresolvedArea> UnresolvedAreasList { get; set; }

		public FortuneHashSet<Int32> IncludedParentIds { get; private set; }

		public void Add(ThiessenUnresolvedArea unresolvedArea)
		{
			UnresolvedAreasList.Add(unresolvedArea);

			foreach (Int32 parentId in unresolvedArea.IncludedParentIds)
			{
				// The Contains check keeps each parent id once, however many areas list it.
				if (!IncludedParentIds.Contains(parentId))
				{
					IncludedParentIds.Add(parentId);
				}
			}
		}

		public Int32 Count
		{
			get { return UnresolvedAreasList.Count; }
		}

		#region IEnumerable<ThiessenUnresolvedArea> Members

		/// <summary>
		/// Enumeration follows the order in which the areas were added.
		/// </summary>
		public IEnumerator<ThiessenUnresolvedArea> GetEnumerator()
		{
			return UnresolvedAreasList.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		#endregion
	}
}
