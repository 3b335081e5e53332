/*
 * Turns a set of line segments into raw Thiessen polygon data, with one entry per parent id.
 * MakeThiessenPolygons first collects the distinct parent ids into m_parentIds. With at most one
 * id, the boundary itself is returned for that id. Otherwise the segments are tagged with their
 * parent id, an extent is built from their endpoints and the boundary, and a segment Voronoi
 * diagram is created. Each cell's edges then become a ring grouped under its parent id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.CoreGeometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Voronoi.Business;
using Voronoi.Domain;
using Voronoi.Domain.Lines;
using Thiessen.Construction.Components;

namespace Thiessen.Construction
{
	internal class BoostThiessenPolygonsCollectionConstructor : IThiessenPolygonsCollectionConstructor
	{
		private readonly double _diagramScale;

		private const double MIN_AREA_SIZE = 100.0;

		private const double EXTENT_SCALE = 4.0;

		/// <summary>
		/// Filled afresh by each MakeThiessenPolygons call and read by
		/// RegisterBoundaryAsResultForSingleInputLine, so that method must only run after the fill.
		/// </summary>
		private HashSet<int> m_parentIds;

		public BoostThiessenPolygonsCollectionConstructor(double diagramScale)
		{
			_diagramScale = diagramScale;
		}

		public IThiessenResultPolygonRawDataCollection MakeThiessenPolygons(IThiessenLineCollection thiessenLineCollection, IThiessenBoundary boundary)
		{
			m_parentIds = new HashSet<int>();
			foreach (IThiessenSegment segment in thiessenLineCollection.Segments)
			{
				// Convert.ToInt32 throws if a ParentID cannot be turned into an int, so one such
				// segment fails the whole call.
				m_parentIds.Add(Convert.ToInt32(segment.ParentID));
			}
			// Covers two cases: zero segments, which give an empty collection, and all segments
			// sharing one parent, which gives that parent the whole boundary.
			if (m_parentIds.Count <= 1)
			{
				return RegisterBoundaryAsResultForSingleInputLine(boundary);
			}
			VoronoiSegments segments = ConvertToVoronoiSegments(thiessenLineCollection);
			VoronoiExtent extent = CalulateExtent(segments, boundary);
			VoronoiDiagrams diagrams = new VoronoiDiagramConstructor(_diagramScale).Create(segments, extent);
			return ConvertToThiessenResultPolygonRawDataCollection(diagrams);
		}

		/// <summary>
		/// The point list holds both ends of every segment plus the boundary's minimum and maximum
		/// corners. The box therefore encloses all input before MaybeUnflat, Scale and
		/// MakeSquareExtentByMaxDirection are applied.
		/// </summary>
		private VoronoiExtent CalulateExtent(VoronoiSegments segments, IThiessenBoundary boundary)
		{
			Extent extent = boundary.CalculateExtent();
			List<VoronoiPoint> list = segments.SelectMany((VoronoiSegment s) => new VoronoiPoint[2] { s.Start, s.End }).ToList();
			list.Add(new VoronoiPoint(extent.XMin, extent.YMin));
			list.Add(new VoronoiPoint(extent.XMax, extent.YMax));
			return VoronoiExtent.FromPoints(list).MaybeUnflat(100.0).Scale(EXTENT_SCALE)
				.MakeSquareExtentByMaxDirection();
		}

		private VoronoiSegments ConvertToVoronoiSegments(IThiessenLineCollection thiessenLineCollection)
		{
			VoronoiSegments voronoiSegments = new VoronoiSegments();
			foreach (IThiessenSegment segment in thiessenLineCollection.Segments)
			{
				VoronoiPoint start = new VoronoiPoint(segment.From.X, segment.From.Y);
				VoronoiPoint end = new VoronoiPoint(segment.To.X, segment.To.Y);
				VoronoiSegment voronoiSegment = new VoronoiSegment(start, end)
				{
					OriginalOid = Convert.ToInt32(segment.ParentID)
				};
				voronoiSegments.Add(voronoiSegment);
			}
			return voronoiSegments;
		}

		private IThiessenResultPolygonRawDataCollection ConvertToThiessenResultPolygonRawDataCollection(VoronoiDiagrams diagrams)
		{
			IThiessenResultPolygonRawDataCollection thiessenResultPolygonRawDataCollection = new ThiessenResultPolygonRawDataCollection();
			foreach (VoronoiDiagram content in diagrams.Content)
			{
				int originalOid = content.Origin.OriginalOid;
				// Cells with a negative OriginalOid are skipped and get no entry.
				if (originalOid < 0)
				{
					continue;
				}
				IThiessenResultPolygonNodesRawData thiessenResultPolygonNodesRawData;
				// Many segments can share one parent, so their cells are merged: each cell adds a
				// ring to the same entry's Nodes. An entry is created even for a cell with no
				// edges, which leaves it with no rings.
				if (thiessenResultPolygonRawDataCollection.ContainsOidKey(originalOid))
				{
					thiessenResultPolygonNodesRawData = (IThiessenResultPolygonNodesRawData)thiessenResultPolygonRawDataCollection[originalOid];
				}
				else
				{
					thiessenResultPolygonNodesRawData = new ThiessenResultPolygonNodesRawData
					{
						Nodes = new List<IList<FortuneVector>>(),
						PolygonId = originalOid
					};
					thiessenResultPolygonRawDataCollection.Add(thiessenResultPolygonNodesRawData);
				}
				// Same chaining as for a single ring: the first edge's start, then each edge's
				// end.
				if (content.Edges.Length != 0)
				{
					List<FortuneVector> list = new List<FortuneVector>();
					VoronoiEdge[] edges = content.Edges;
					foreach (VoronoiEdge voronoiEdge in edges)
					{
						if (list.Count == 0)
						{
							list.Add(new FortuneVector(voronoiEdge.Start.X, voronoiEdge.Start.Y));
						}
						list.Add(new FortuneVector(voronoiEdge.End.X, voronoiEdge.End.Y));
					}
					thiessenResultPolygonNodesRawData.Nodes.Add(list);
				}
			}
			return thiessenResultPolygonRawDataCollection;
		}

		/// <summary>
		/// Gives each collected parent id its own entry from boundary.ToRawData(), which is called
		/// once per id, with PolygonId set to that id.
		/// </summary>
		private IThiessenResultPolygonRawDataCollection RegisterBoundaryAsResultForSingleInputLine(IThiessenBoundary boundary)
		{
			ThiessenResultPolygonRawDataCollection thiessenResultPolygonRawDataCollection = new ThiessenResultPolygonRawDataCollection();
			HashSet<int> hashSet = new HashSet<int>();
			foreach (int mParentId in m_parentIds)
			{
				hashSet.Add(mParentId);
			}
			foreach (int item in hashSet)
			{
				IThiessenResultPolygonRawData thiessenResultPolygonRawData = boundary.ToRawData();
				thiessenResultPolygonRawData.PolygonId = item;
				thiessenResultPolygonRawDataCollection.Add(thiessenResultPolygonRawData);
			}
			return thiessenResultPolygonRawDataCollection;
		}
	}
}
