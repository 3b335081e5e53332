using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.CoreGeometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;
using Evdania.Gips.ThiessenPolygonBuilder.Auxiliary;
using Evdania.Gips.ThiessenPolygonBuilder.CoreGeometry;
using NetTopologySuite.Geometries;
using GeoAPI.Geometries;
using Evdania.Acad;

namespace Evdania.Gips.ThiessenPolygonBuilder
{
	/// <summary>
	/// Static helpers that convert between AutoCAD entities, NetTopologySuite polygons and the
	/// engine's Acad* wrapper shapes.
	/// </summary>
	public static class GeometryUtils
	{
		/// <summary>
		/// Returns the straight-line distance from the point to the closest point on the curve,
		/// with Z taken as 0; asRatio is not read and distanceAlongCurve is always 0.
		/// </summary>
		public static double GetDistanceToCurve(Curve3d curve, Point2d point, bool asRatio,
			Point2d closePoint, out Double distanceAlongCurve)
		{
			distanceAlongCurve = 0;
			Point3d point3d=new Point3d(point.X,point.Y,0 );
			Point3d closestPoint = curve.GetClosestPointTo(point3d).Point;
			// closePoint is passed by value, so the caller never sees this closest point.
			closePoint = new Point2d(closestPoint.X, closestPoint.Y);
			return closePoint.GetVectorTo(point).Length;
		}

		public static IEngineRing RingFromSegments(List<IEngineSegment> segments)
		{
			var ring=new AcadEngineRing{InternalShape = segments};
			return ring;
		}
		/// <summary>
		/// Builds one engine segment per ring edge; the last edge runs from the final distinct
		/// vertex back to the first.
		/// </summary>
		public static IEngineRing RingFromPolygon(Polygon polygon)
		{
			var segments= new List<IEngineSegment>();
			// NTS rings repeat the first coordinate at the end; subtracting 1 in that case avoids
			// a zero-length closing segment.
			var numberOfPoints = polygon.Coordinates[0].Equals2D(polygon.Coordinates[polygon.Coordinates.Length - 1])? 1: 0;
			var count = polygon.ExteriorRing.NumPoints - numberOfPoints;
			for (int i = 0; i < count; i++)
			{
				// Wraps to vertex 0 only when i reaches NumPoints, which for a ring with a
				// repeated end point never happens inside the loop.
				int nextIndex=i + 1 == polygon.ExteriorRing.NumPoints ? 0 : i + 1;
				var p1 =polygon.ExteriorRing.GetCoordinateN(i);
				var p2 =polygon.ExteriorRing.GetCoordinateN(nextIndex);
					
				segments.Add(new AcadEngineSegment
				{
					InternalShape = 
					new LineSegment2d(new Point2d(p1.X, p1.Y),new Point2d(p2.X,p2.Y))
				});
			}
			var ring = RingFromSegments(segments);
			return ring;
		}
		public static IEngineRing RingFromPolyline(Polyline polyline)
		{
			var segments= new List<IEngineSegment>();
			// A closed polyline with n vertices has n segments; an open one has n - 1, so a
			// 4-vertex open polyline gives 3.
			var count = polyline.NumberOfVertices - (polyline.Closed? 0: 1);
			for (int i = 0; i < count; i++)
			{
				var curve = polyline.GetLineSegment2dAt(i);
				segments.Add(new AcadEngineSegment
				{
					InternalShape = curve
				});
			}
			var ring = RingFromSegments(segments);
			return ring;
		}

		/// <summary>
		/// Every object in the collection must be a Polyline; any other type makes the cast throw.
		/// </summary>
		public static List<IEngineRing> RingFromPolyline(DBObjectCollection coll)
		{
			var list = new List<IEngineRing>();
			foreach (var o in coll)
			{
				var polyline = (Polyline) o;
				list.Add(RingFromPolyline(polyline));
			}
			return list;
		}

		/// <summary>
		/// Finds the distance from a point to the nearest part of the curve.
		/// </summary>
		/// <param name="curve">Segment</param>
		/// <param name="point">Point.</param>
		/// <param name="closePoint">Closest Coordinate On the segment.</param>
		/// <returns>Distance between curve and point.</returns>
		public static double GetDistanceToCurve(Curve3d curve, Point2d point,
			Point2d closePoint)
		{
			Double dist;
			return GetDistanceToCurve(curve, point, true, closePoint, out dist);
		}


		/// <summary>
		/// Always false, whatever is passed, including null.
		/// </summary>
		public static bool IsNullOrEmpty(object point)
		{
			return false;
		}

		public static bool IsNullOrEmpty(Point2d point)
		{
			return false;
		}

		public static bool IsNullOrEmpty(Entity2d entity)
		{
			if (((entity)) == null) return true;
			return false;
		}
		/// <summary>
		/// Always returns true and does nothing with geo.
		/// </summary>
		public static bool CreateCopy(IEngineGeometry geo)
		{
			return true;
		}


		/// <summary>
		/// Creates a 2D point from its coordinates.
		/// </summary>
		/// <param name="x">
		/// X coordinate.
		/// </param>
		/// <param name="y">
		/// Y coordinate.
		/// </param>
		/// <returns>
		/// A 2D point at the passed coordinates.
		/// </returns>
		public static Point2d CreatePoint(double x, double y)
		{
			return new Point2d(x, y);
		}

		/// <summary>
		/// Truncate a 3D point to a 2D one.
		/// </summary>
		/// <param name="point">
		/// Point to 'cast'.
		/// </param>
		/// <returns>
		/// Truncated 2D vertex.
		/// </returns>
		public static Point2d Point3dTo2d(Point3d point)
		{
			return new Point2d(point.X, point.Y);
		}

		/// <summary>
		/// Casts a AutoCAD Line to a 2D LineSegment.
		/// </summary>
		/// <param name="l">
		/// Line to cast.
		/// </param>
		/// <returns>
		/// 2D cast result.
		/// </returns>
		public static LineSegment2d Line2LineSegment(Line l)
		{
			return new LineSegment2d(GeometryUtils.Point3dTo2d(l.StartPoint),
									 GeometryUtils.Point3dTo2d(l.EndPoint));
		}

		/// <summary>
		/// Two-vertex polyline from the line's start and end, Z dropped, with zero bulge and
		/// widths.
		/// </summary>
		public static Polyline Line2Polyline(CmdThiessenLine l)
		{
			Polyline itsPolyline = ThiessenDbObjectReferenceKeeper.NewPolyline(2);

			itsPolyline.AddVertexAt(0,
									 GeometryUtils.Point3dTo2d(l.StartPoint),
									 0.0d, 0.0d, 0.0d);
			itsPolyline.AddVertexAt(1,
									 GeometryUtils.Point3dTo2d(l.EndPoint),
									 0.0d, 0.0d, 0.0d);
			return itsPolyline;
		}

		/// <summary>
		/// Creates a polygon from an ordered collection of points.
		/// </summary>
		/// <param name="points">
		/// Collection of points.
		/// </param>
		/// <returns>Returns a new polygon. </returns>
		public static IEnginePolygon CreatePolygonFromPoints(List<IEnginePoint> points)
		{
			List<IEngineSegment> segs = new List<IEngineSegment>();
			List<IEngineRing> rings = new List<IEngineRing>();
			// Runs to Count - 1, so the last point is not joined back to the first; the modulo
			// never wraps here. Callers that want a closed ring must repeat the first point at the
			// end.
			for (int i = 0; i < points.Count - 1; i++)
				segs.Add(new AcadEngineSegment
				{
					InternalShape = new LineSegment2d(((AcadEnginePoint)points[i]).InternalShape,
						((AcadEnginePoint)(points[(i + 1) % (points.Count)])).InternalShape)
				});
			var ring=(AcadEngineRing)AcadEngineGeometryFactory.AcadDefault.CreateRing();
			ring.InternalShape= segs;
			rings.Add(ring);
			return new AcadEnginePolygon { InternalShape = rings };
		}

		/// <summary>
		/// Creates a polyline from an ordered collection of points.
		/// </summary>
		/// <param name="points">The collection of points.</param>
		/// <returns>Returns a new polyline.</returns>
		public static Polyline CreatePolylineFromPoints(IEnumerable<IEnginePoint> points)
		{
			Polyline myPolyline = ThiessenDbObjectReferenceKeeper.NewPolyline();
			int i = 0;
			foreach (IEnginePoint p in points)
				myPolyline.AddVertexAt(i++,
							 ((AcadEnginePoint)p).InternalShape,
							 0.0d, 0.0d, 0.0d);
			// The polyline closes itself, so the first point need not be repeated in the input.
			myPolyline.Closed = true;
			return myPolyline;
		}

		public static MultiPolygon RingToMPolygon(IEnumerable<IEngineRing> exteriorRings)
		{
			var polygons = new List<IPolygon>();
			foreach (var ring in exteriorRings)
			{
				var poly = new Polygon(new LinearRing(ring.ToPoints().Select(point => new Coordinate(point.X, point.Y)).ToArray()));
				polygons.Add(poly);
			}
			return new MultiPolygon(polygons.ToArray());
		}

		public static Polyline RingToPolyline2d(IEngineRing theRing)
		{
			// The ring's points become vertices in order and Closed is set, so the closing edge is
			// implied.
			Polyline myPolyline = ThiessenDbObjectReferenceKeeper.NewPolyline();
			int i = 0;
			foreach (var point in theRing.ToPoints())
				myPolyline.AddVertexAt(i++,
							 new Point2d(point.X,point.Y),
							 0.0d, 0.0d, 0.0d);
			myPolyline.Closed = true;
			return myPolyline;
		}
		/// <summary>
		/// Creates a polyline from Point2dCollection.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <returns></returns>
		public static Polyline PolylineFromPoints(Point2dCollection collection)
		{
			Polyline myPolyline = ThiessenDbObjectReferenceKeeper.NewPolyline();
			int i = 0;
			
			Point2d? prevPoint = null;
			// Drops a trailing duplicate of the first point because Closed adds that edge; the
			// caller's collection is changed in place. An empty collection throws here.
			if (collection[0].Equals(collection[collection.Count - 1]))
			{
				collection.RemoveAt(collection.Count - 1);
			}

			foreach (Point2d point2d in collection)
			{
				// Consecutive equal points are skipped so no zero-length segment is added.
				if (prevPoint != null)
				{
					if (prevPoint.Value.Equals(point2d))
					{
						continue;
					}
				}
				prevPoint = point2d;
				myPolyline.AddVertexAt(i++,
 point2d,
 0.0d, 0.0d, 0.0d);
			}
			myPolyline.Closed = true;
			return myPolyline;
		}
		/// <summary>
		/// Casts a region created with AutoCAD to a Polyline.
		/// </summary>
		/// <param name="theRegion">
		/// Region to cast.
		/// </param>
		/// <returns>
		/// Polyline cast.
		/// </returns>
		public static DBObjectCollection RegionToPolyline(Region theRegion)
		{

			var theList = new DBObjectCollection();
			theRegion.Explode(theList);


			var theCollection = new Point2dCollection();



			// In case the backbone is not a CLOSED polyline
			Line l = null;
			Point3d last= new Point3d();
		  
			int i = 0;
			// Seeds the chain with the first Line found; its end point becomes the point the next
			// line must touch.
			while ((l) == null && i < theList.Count)
			{
				l = (theList[i++]) as Line;
				if (l != null)
				{
					ThiessenDbObjectReferenceKeeper.Register(l);
					theCollection.Add(GeometryUtils.Point3dTo2d(l.StartPoint));
					theCollection.Add(GeometryUtils.Point3dTo2d(l.EndPoint));
					last = l.EndPoint;
					theList.Remove(l);
					break;
				}
			}
			var ch = new DBObjectCollection();
			int j = 0;

			// Each pass links one line whose start or end matches the current end point, then
			// restarts the loop because the collection has changed. j counts non-Line objects seen
			// in the current pass; a pass that links nothing ends the loop.
			while (theList.Count != j)
			{
				j = 0;
				bool linked = false;
				foreach (var o in theList)
				{
					l = o as Line;
					if (l == null)
					{
						j += 1;
						continue;
					}
					Point3d p =l.StartPoint;
			
					// double.Epsilon is the smallest positive double, so only exactly equal
					// coordinates link.
					if (Math.Abs(p.X - last.X) < double.Epsilon)
					{
						p=l.StartPoint;
						if (Math.Abs(p.Y - last.Y) < double.Epsilon)
						{
							theCollection.Add(GeometryUtils.Point3dTo2d(l.EndPoint));
							last = l.EndPoint;
							theList.Remove(l);
							ThiessenDbObjectReferenceKeeper.Register(l);
							linked = true;
							break;
						}

					}
					p = l.EndPoint;
					if (Math.Abs(p.X - last.X) < double.Epsilon)
					{
						p=l.EndPoint;
						if (Math.Abs(p.Y - last.Y) < double.Epsilon)
						{
							// A line matched at its end point is added reversed, so its start
							// point becomes the new end of the chain.
							theCollection.Add(GeometryUtils.Point3dTo2d(l.StartPoint));
							last = l.StartPoint;
							theList.Remove(l);
							ThiessenDbObjectReferenceKeeper.Register(l);
							linked = true;
							break;
						}

					}
				}
				if (!linked)
					break;
			}
			if (theCollection.Count != 0)
				ch.Add(GeometryUtils.PolylineFromPoints(theCollection));

			// Only runs when something that was not a Line remained; each Region found is turned
			// into polylines recursively.
			if (j > 0 && theList.Count > 0)
			{
				foreach (var o in theList.Cast<object>().ToList())
				{
					Region region = (DBObject) o as Region;
					if (region != null)
					{
						ThiessenDbObjectReferenceKeeper.Register(region);
						foreach (var o1 in GeometryUtils.RegionToPolyline(region))
						{
							ch.Add((DBObject)((o1) as Polyline));
						}
						theList.Remove(region);
					}

				}
			}
			foreach (var o in ch)
			{
				ThiessenDbObjectReferenceKeeper.Register((DBObject)o);
			}
			return ch;
		}
		/// <summary>
		/// Casts a Path to a polyline.
		/// </summary>
		/// <param name="path">
		/// Polyline path to cast.
		/// </param>
		/// <returns>
		/// Polyline cast result.
		/// </returns>
		public static Polyline PathToPolyline(AcadEnginePath path)
		{
			// The first vertex is the start of segment 0; each segment then adds its end point. An
			// empty path throws here.
			Polyline thePath = ThiessenDbObjectReferenceKeeper.NewPolyline();
			int i = 0;
			thePath.AddVertexAt(i++,
							new Point2d(path.GetSegment(0).FromPoint.X,path.GetSegment(0).FromPoint.Y),
 0.0d, 0.0d, 0.0d);
			foreach (var p in path.InternalShape)
				thePath.AddVertexAt(i++,
							new Point2d(p.ToPoint.X,p.ToPoint.Y),
 0.0d, 0.0d, 0.0d);
			return thePath;
		}

		/// <summary>
		/// Casts a Polyline to a AcadEnginePath.
		/// </summary>
		/// <param name="polyline">
		/// Polyline to cast.
		/// </param>
		/// <returns>
		/// AcadEnginePath created from polyline.
		/// </returns>
		public static AcadEnginePath PolylineToPath(Polyline polyline)
		{
			var segments= new List<AcadEngineSegment>();
			// Reads only the NumberOfVertices - 1 open segments, so the closing edge of a closed
			// polyline is dropped.
			for (int i = 0; i < polyline.NumberOfVertices-1; i++)
			{
				segments.Add(new AcadEngineSegment
				{
					InternalShape = polyline.GetLineSegment2dAt(i)
				});
			}
			return new AcadEnginePath{InternalShape = segments};
		}

		/// <summary>
		/// Scales the first exterior ring's vertices by ClippingPrecision into integer points; the
		/// cast to long cuts off the fraction, so with a precision of 1000, 1.2345 gives 1234.
		/// </summary>
		public static List<IntPoint> ToClipperPolygon(this AcadEnginePolygon polygon)
		{
			var list = new List<IntPoint>();
			var polyline = RingToPolyline2d(polygon.GetExteriorRings().ElementAt(0));
			for (int i = 0; i < polyline.NumberOfVertices; i++)
			{
				var point3 = polyline.GetPoint3dAt(i);
				var point2 = new Point2d(point3.X, point3.Y);
				// decimal is used so the scaling adds no binary rounding before the cut.
				var x = (decimal)point2.X * (decimal)AcadEnginePolygon.ClippingPrecision;
				var y = (decimal)point2.Y * (decimal)AcadEnginePolygon.ClippingPrecision;
				var tX = (long)x;
				var tY = (long)y;
				list.Add(new IntPoint(tX, tY));
			}
			return list;
		}
	}
}
