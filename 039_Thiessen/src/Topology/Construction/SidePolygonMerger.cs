/*
 * Base class for the steps that fold side polygons into one main polygon per input element, keyed
 * by ParentId. FindPrimaryPolygonsAndPartsToJoinWithThem sorts the polygons into main and
 * additional ones. RegisterContainingPolygonsForEachContainedRing builds the map from ring id to
 * owning polygon, and JoinPolygons keeps that map current as rings move. CollectModifiedPolygons
 * hands the mains to AfterMergeCollector. Subclasses set JoinTaskDescription, then
 * m_polygonsByRingId, before using the join helpers.
 */
using System;
using System.Collections.Generic;

namespace Thiessen.Topology.Construction
{
	public abstract class SidePolygonMerger : ISidePolygonMerger
	{
		/// <summary>
		/// Maps each ring id to the polygon that currently holds that ring. JoinPolygons rewrites
		/// the entries, so later lookups find the merged owner.
		/// </summary>
		protected Dictionary<int, ISimpleTopologyPolygon> m_polygonsByRingId;

		protected SidePolygonMerger.JoinSidePolygonsTask JoinTaskDescription { get; set; }

		protected IModifiedPolygonsCollectorAfterMerge AfterMergeCollector { get; set; }

		public ISimplePolygonTopologyContent TopologyContent { get; set; }

		public abstract IThiessenResultPolygonsCollection RemoveOutsideGeometries(IThiessenLineBindingCollection binding);

		#region Implementation

		protected void JoinAdditionalPolygonsToMainsHavingCommonVertex()
		{
			IDictionary<int, ISimpleTopologyPolygon> polygonsByParentIds = JoinTaskDescription.MainPolygonsByParentId;
			IList<ISimpleTopologyPolygon> polygons = JoinTaskDescription.AdditionalPolygons;

			int i = 0;

			// i only advances when nothing was removed, because RemoveAt moves the next polygon
			// into slot i.
			while (i < polygons.Count)
			{
				ISimpleTopologyPolygon polygon = polygons[i];

				if (CanJoinPolygonToMain(polygon))
				{
					JoinPolygons(polygonsByParentIds[polygon.ParentId], polygon);
					polygons.RemoveAt(i);
				}
				else
				{
					i++;
				}
			}
		}

		protected bool CanJoinPolygonToMain(ISimpleTopologyPolygon singleRingPolygon)
		{
			ISimpleTopologyPolygon mainCandidate;

			if (JoinTaskDescription.MainPolygonsByParentId.TryGetValue(singleRingPolygon.ParentId, out mainCandidate))
			{
				// A polygon that is itself the main counts as joinable, and JoinPolygons then
				// leaves it unchanged.
				if (singleRingPolygon == mainCandidate || singleRingPolygon.HasCommonVertex(mainCandidate))
				{
					return true;
				}
			}

			return false;
		}

		protected void JoinPolygons(ISimpleTopologyPolygon mainPolygon, ISimpleTopologyPolygon additionalPolygon)
		{
			// Stops a polygon from having its own rings added to itself.
			if (mainPolygon == additionalPolygon)
			{
				return;
			}

			mainPolygon.AddRings(additionalPolygon);

			foreach (int ringId in additionalPolygon.ContainedRingIDs.Keys)
			{
				m_polygonsByRingId[ringId] = mainPolygon;
			}
		}

		/// <summary>
		/// With a binding collection, a polygon that intersects its parent's binding is main, and
		/// further such polygons for the same parent have their rings added to the first one.
		/// Without bindings, the first polygon seen for each ParentId becomes main and the rest
		/// become side polygons.
		/// </summary>
		protected static JoinSidePolygonsTask FindPrimaryPolygonsAndPartsToJoinWithThem(Dictionary<int, ISimpleTopologyPolygon> topologyPolygonsByExternalRing, IThiessenLineBindingCollection bindingCollection)
		{
			JoinSidePolygonsTask task = new JoinSidePolygonsTask();

			Dictionary<int, ISimpleTopologyPolygon> mainPolygonsByParentId = task.MainPolygonsByParentId;
			List<ISimpleTopologyPolygon> additionalPolygons = task.AdditionalPolygons;

			foreach (ISimpleTopologyPolygon polygon in topologyPolygonsByExternalRing.Values)
			{
				if (bindingCollection != null)
				{
					IThiessenLineBinding lineBinding = bindingCollection[polygon.ParentId];
					if (polygon.IsIntersectingBinding(lineBinding))
					{
						polygon.PolygonType = TopologyPolygonType.Main;

						ISimpleTopologyPolygon mainPolygon;

						if (mainPolygonsByParentId.TryGetValue(polygon.ParentId, out mainPolygon))
						{
							mainPolygon.AddRings(polygon);
						}
						else
						{
							mainPolygonsByParentId[polygon.ParentId] = polygon;
						}
					}
					else
					{
						additionalPolygons.Add(polygon);
						polygon.PolygonType = TopologyPolygonType.Side;
					}
				}
				else
				{
					if (!mainPolygonsByParentId.ContainsKey(polygon.ParentId))
					{
						polygon.PolygonType = TopologyPolygonType.Main;
						mainPolygonsByParentId[polygon.ParentId] = polygon;
					}
					else
					{
						polygon.PolygonType = TopologyPolygonType.Side;
						additionalPolygons.Add(polygon);
					}
				}
			}

			return task;
		}

		protected Dictionary<int, ISimpleTopologyPolygon> RegisterContainingPolygonsForEachContainedRing()
		{
			Dictionary<int, ISimpleTopologyPolygon> polygonsByRingId = new Dictionary<int, ISimpleTopologyPolygon>();

			foreach (ISimpleTopologyPolygon topologyPolygon in JoinTaskDescription.MainPolygonsByParentId.Values)
			{
				foreach (Int32 ringId in topologyPolygon.ContainedRingIDs.Keys)
				{
					polygonsByRingId[ringId] = topologyPolygon;
				}
			}

			// Additional polygons are registered after the mains, so where a ring id appears in
			// both, the additional polygon wins.
			foreach (ISimpleTopologyPolygon topologyPolygon in JoinTaskDescription.AdditionalPolygons)
			{
				foreach (Int32 ringId in topologyPolygon.ContainedRingIDs.Keys)
				{
					polygonsByRingId[ringId] = topologyPolygon;
				}
			}

			return polygonsByRingId;
		}

		protected IThiessenResultPolygonsCollection CollectModifiedPolygons(Dictionary<int, ISimpleTopologyPolygon> mainPolygonsByParentId)
		{
			return AfterMergeCollector.CollectModifiedPolygons(mainPolygonsByParentId);
		}

		#endregion

		#region JoinSidePolygonsTask helper class

		/// <summary>
		/// Carries the classification: one main polygon per ParentId, plus the list of polygons
		/// still waiting to be joined.
		/// </summary>
		protected class JoinSidePolygonsTask
		{
			public JoinSidePolygonsTask()
			{
				AdditionalPolygons = new List<ISimpleTopologyPolygon>();

				MainPolygonsByParentId = new Dictionary<int, ISimpleTopologyPolygon>();
			}

			public List<Thiessen.Topology.ISimpleTopologyPolygon> AdditionalPolygons { get; private set; }

			public Dictionary<int, ISimpleTopologyPolygon> MainPolygonsByParentId { get; private set; }

			public Boolean IsMainPolygon(ISimpleTopologyPolygon polygon)
			{
				return polygon.PolygonType == TopologyPolygonType.Main;
			}
		}

		#endregion
	}
}
