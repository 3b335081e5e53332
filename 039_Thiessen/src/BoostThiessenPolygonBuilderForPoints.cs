/*
 * Builds one Thiessen polygon per input point, clipped to a catchment polygon. BuildPolygons runs
 * the steps in a fixed order, since each needs the one before. The points become VoronoiPoints
 * tagged with their ParentId. An extent covering both the points and the catchment is computed. A
 * Voronoi diagram is built at the configured scale. Each diagram cell is then chained into a ring
 * and handed, with the catchment, to PolygonCollectionConstructor. The ParentId travels through
 * the diagram as OriginalOid and ends up as the id of each result polygon.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Thiessen.CommonCore.Components;
using Thiessen.Construction;
using Thiessen.Construction.Components;
using Thiessen.CoreGeometry;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.Core.Classic.Fortune;
using Voronoi.Business;
using Voronoi.Domain;

namespace Thiessen
{
	public class BoostThiessenPolygonBuilderForPoints : IThiessenPolygonBuilderForPoints
	{
		private readonly IEnginePolygon _catchmentPolygon;
		private readonly IEnumerable<IThiessenPoint> _points;
		private readonly PolygonCollectionConstructor _polygonConstructor;
		private readonly double _diagramScale;

		/// <summary>
		/// The catchment is stored as the result of CreateClone rather than the caller's instance.
		/// The points are kept unenumerated and are read only when BuildPolygons runs, so every
		/// call reads them again.
		/// </summary>
		public BoostThiessenPolygonBuilderForPoints(IEnginePolygon boundaryPolygon, IEnumerable<IThiessenPoint> points, double diagramScale = 1000.0)
		{
			_catchmentPolygon = (IEnginePolygon)boundaryPolygon.CreateClone();
			_points = points;
			_polygonConstructor = new PolygonCollectionConstructor();
			_diagramScale = diagramScale;
		}

		public IThiessenResultPolygonsCollection BuildPolygons()
		{
			VoronoiPoints voronoiPoints = CreateVoronoiPoints();
			VoronoiExtent extent = CalculateExtent(voronoiPoints);
			VoronoiDiagrams diagrams = new VoronoiDiagramConstructor(_diagramScale).Create(voronoiPoints, extent);
			return ConvertToResultPolygonCollection(voronoiPoints, diagrams);
		}

		private VoronoiPoints CreateVoronoiPoints()
		{
			VoronoiPoints voronoiPoints = new VoronoiPoints();
			foreach (IThiessenPoint point in _points)
			{
				IEnginePoint enginePoint = point.Point;
				VoronoiPoint voronoiPoint = new VoronoiPoint(enginePoint.X, enginePoint.Y)
				{
					OriginalOid = point.ParentId
				};
				voronoiPoints.Add(voronoiPoint);
			}
			return voronoiPoints;
		}

		/// <summary>
		/// Takes the union of the points' bounding box and the catchment's ShapeExtent before
		/// applying MaybeUnflat and Scale. Example: points spanning (0,0)-(10,5) and a catchment
		/// extent of (-2,1)-(8,12) give (-2,0)-(10,12).
		/// </summary>
		private VoronoiExtent CalculateExtent(VoronoiPoints points)
		{
			VoronoiExtent voronoiExtent = VoronoiExtent.FromPoints(points);
			double xMin = voronoiExtent.MinPoint.X;
			double yMin = voronoiExtent.MinPoint.Y;
			double xMax = voronoiExtent.MaxPoint.X;
			double yMax = voronoiExtent.MaxPoint.Y;
			Extent shapeExtent = _catchmentPolygon.ShapeExtent;
			xMin = Math.Min(xMin, shapeExtent.XMin);
			yMin = Math.Min(yMin, shapeExtent.YMin);
			xMax = Math.Max(xMax, shapeExtent.XMax);
			yMax = Math.Max(yMax, shapeExtent.YMax);
			VoronoiPoint minPoint = new VoronoiPoint(xMin, yMin);
			VoronoiPoint maxPoint = new VoronoiPoint(xMax, yMax);
			return new VoronoiExtent(minPoint, maxPoint).MaybeUnflat(100.0).Scale(4.0);
		}

		private IThiessenResultPolygonsCollection ConvertToResultPolygonCollection(VoronoiPoints diagramPoints, VoronoiDiagrams diagramAreas)
		{
			IThiessenResultPolygonsCollection thiessenResultPolygonsCollection = new ThiessenResultPolygonsCollection();
			foreach (VoronoiDiagram content in diagramAreas.Content)
			{
				int originalOid = content.Origin.OriginalOid;
				IList<IList<FortuneVector>> vectorListForDiagram = GetVectorListForDiagram(content);
				// Only the first polygon returned is kept. Cells that yield no polygon, or only an
				// empty one, are dropped, so the result can hold fewer polygons than there were
				// points.
				IList<IEnginePolygon> list = _polygonConstructor.CreatePolygonByPoints(vectorListForDiagram, _catchmentPolygon, originalOid.ToString(CultureInfo.InvariantCulture));
				if (list.Count == 0)
				{
					continue;
				}
				IEnginePolygon enginePolygon = list[0];
				if (!enginePolygon.IsEmpty)
				{
					ThiessenResultantPolygon thiessenResultantPolygon = new ThiessenResultantPolygon(originalOid)
					{
						Shape = enginePolygon
					};
					thiessenResultPolygonsCollection.Add(thiessenResultantPolygon);
				}
			}
			return thiessenResultPolygonsCollection;
		}

		/// <summary>
		/// Chains a cell's edges into one ring by taking the first edge's start and then every
		/// edge's end. For example, edges A→B, B→C, C→A give A, B, C, A. This is only right if each
		/// edge starts where the previous one ended. A cell with no edges yields an empty list.
		/// </summary>
		private IList<IList<FortuneVector>> GetVectorListForDiagram(VoronoiDiagram diagram)
		{
			IList<IList<FortuneVector>> list = new List<IList<FortuneVector>>();
			if (diagram.Edges.Length != 0)
			{
				List<FortuneVector> ring = new List<FortuneVector>();
				VoronoiEdge[] edges = diagram.Edges;
				foreach (VoronoiEdge voronoiEdge in edges)
				{
					if (ring.Count == 0)
					{
						ring.Add(new FortuneVector(voronoiEdge.Start.X, voronoiEdge.Start.Y));
					}
					ring.Add(new FortuneVector(voronoiEdge.End.X, voronoiEdge.End.Y));
				}
				list.Add(ring);
			}
			return list;
		}
	}
}
