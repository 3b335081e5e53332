using System;
using System.Collections.Generic;
using Thiessen.Topology.TopologyTools;

namespace Thiessen.Topology.Construction
{
	/// <summary>
	/// Joins each side polygon to its parent's main polygon when they share a vertex. Otherwise it
	/// joins the polygon to the neighbour whose current owner has the largest area.
	/// </summary>
	public class SidePolygonsToClosestMerger : SidePolygonMerger
	{
		public SidePolygonsToClosestMerger()
		{
			AfterMergeCollector = new ModifiedPolygonsCollectorAfterMerge();
		}

		#region ISidePolygonMerger Members

		public override IThiessenResultPolygonsCollection RemoveOutsideGeometries(IThiessenLineBindingCollection binding)
		{
			// The base steps run in a fixed order: group rings into polygons, sort them into main
			// and additional, register ring owners, join, then collect the mains.
			Dictionary<Int32, ISimpleTopologyPolygon> topologyPolygonsByExternalRing = TopologyContent.JoinEachSingleExternalRingWithContainedInternalRings();

			JoinTaskDescription = FindPrimaryPolygonsAndPartsToJoinWithThem(topologyPolygonsByExternalRing, binding);

			m_polygonsByRingId = RegisterContainingPolygonsForEachContainedRing();

			JoinAdditionalPolygonsWithPrimaryOnes();

			return CollectModifiedPolygons(JoinTaskDescription.MainPolygonsByParentId);
		}
		#endregion

		#region Implementation

		private void JoinAdditionalPolygonsWithPrimaryOnes()
		{
			IDictionary<int, ISimpleTopologyPolygon> mainPolygonsByParentIds = JoinTaskDescription.MainPolygonsByParentId;
			IList<ISimpleTopologyPolygon> additionalPolygons = JoinTaskDescription.AdditionalPolygons;

			// Polygons are taken from the front of the list and removed, so each one is handled
			// once.
			while (additionalPolygons.Count > 0)
			{
				ISimpleTopologyPolygon polygon = additionalPolygons[0];
				additionalPolygons.RemoveAt(0);

				if (CanJoinPolygonToMain(polygon))
				{
					JoinPolygons(mainPolygonsByParentIds[polygon.ParentId], polygon);
				}
				else
				{
					Double maxArea = Double.MinValue;
					Int32 finalBroArea = -1;

					foreach (int ringId in polygon.NeighborRingIDs.Keys)
					{
						// The owner is looked up through m_polygonsByRingId, so the area used is
						// that of the polygon after any earlier merges. On equal areas the first
						// neighbour seen is kept.
						Double area = m_polygonsByRingId[ringId].GetArea();

						if (area > maxArea)
						{
							maxArea = area;
							finalBroArea = ringId;
						}
					}

					// A polygon with no neighbours joins its parent's main polygon if there is
					// one. Otherwise it becomes that parent's main polygon.
					if (finalBroArea == -1)
					{
						ISimpleTopologyPolygon mainPolygon;

						if (mainPolygonsByParentIds.TryGetValue(polygon.ParentId, out mainPolygon))
						{
							JoinPolygons(mainPolygon, polygon);
						}
						else
						{
							mainPolygonsByParentIds[polygon.ParentId] = polygon;
						}
					}
					else
					{
						JoinPolygons(m_polygonsByRingId[finalBroArea], polygon);
					}
				}
			}
		}

		#endregion
	}
}
