/*
 * Breaks polygons that have holes into hole-free outlines. SplitPolygonIfDonut cuts a polygon with
 * a vertical line through a point inside its first hole, recurses on both pieces, then joins
 * touching pieces again whenever their union stays hole-free; the multipolygon methods apply this
 * to each member and can rebuild the outlines as polygons. Results are outer rings, not polygons.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using ILineString = NetTopologySuite.Geometries.LineString;
using IGeometry = NetTopologySuite.Geometries.Geometry;
using NetTopologySuite.Geometries;

namespace Evdania.Gis.UI
{
    public static class GeometryUtils
    {
        /// <summary>
        /// Null input gives an empty list; members that are not polygons are skipped, and each
        /// polygon adds one or more hole-free outlines.
        /// </summary>
        public static List<ILineString> SplitMultipolygonWithoutDonuts(MultiPolygon geometrie)
        {
            List<ILineString> result = new List<ILineString>();
            if (geometrie == null)
                return result;
            foreach (var myGeometrie in geometrie.Geometries)
            {
                Polygon myPolygon = myGeometrie as Polygon;
                if (myPolygon == null)
                    continue;
                else
                    result.AddRange(SplitPolygonIfDonut(myPolygon));
            }
            return result;
        }

        public static List<Polygon> SplitMultipolygonWithoutDonuts2Polygon(MultiPolygon geometrie)
        {
            List<Polygon> result = new List<Polygon>();
            List<ILineString> splitPolygons = SplitMultipolygonWithoutDonuts(geometrie);
            // Returns null, not an empty list, when the input is null or yields no outlines; each
            // outline is closed, so it can serve as a shell ring.
            if (splitPolygons.Count == 0)
                return null;
            foreach (var splitPolygon in splitPolygons)
            {
                Polygon polygon = new Polygon(new LinearRing(splitPolygon.Coordinates));
                result.Add(polygon);
            }
            return result;
        }

        public static List<ILineString> SplitPolygonIfDonut(Polygon polygon)
        {
            List<ILineString> result = new List<ILineString>();
            //only cut donuts
            if (polygon.InteriorRings.Length == 0)
            {
                result.Add(polygon.ExteriorRing);
                return result;
            }

            // A point inside the first hole gives the cutting x, so the vertical line crosses that
            // hole and opens it on both sides; any remaining holes are handled by the recursion.
            Polygon filled = new Polygon(new LinearRing(polygon.InteriorRings[0].Coordinates));
            double x = filled.InteriorPoint.X;

            var newPolygonPieces = SplitPolygonVertically(polygon, x);

            //split again
            foreach (var splitPiece in newPolygonPieces)
            {
                result.AddRange(SplitPolygonIfDonut(splitPiece));
            }

            //merge neighbors if resulting polygon is not a donut anymore
            result = MergeNeighborsIfResultIsNotDonut(result);

            return result;
        }

        public static List<Polygon> SplitPolygonVertically(Polygon polygon, double x)
        {
            List<Polygon> result = new List<Polygon>();

            Polygon polygonEnvelope = polygon.Envelope as Polygon;
            //enlarge to avoid errors on calculation
            GetPolygonBounds(polygonEnvelope, out double xmin, out double ymin, out double xmax, out double ymax);

            // The bounds come from the envelope's outer ring and are widened by one unit so the
            // two cutting boxes reach past the polygon; for x from 0 to 10 cut at 4, the boxes
            // span -1..4 and 4..11.
            xmin--;
            ymin--;
            xmax++;
            ymax++;

            LinearRing linLeft = new LinearRing(new[]
            {
                new Coordinate(xmin, ymin), new Coordinate(xmin, ymax), new Coordinate(x, ymax),
                new Coordinate(x, ymin), new Coordinate(xmin, ymin)
            });
            LinearRing linRight = new LinearRing(new[]
            {
                new Coordinate(x, ymin), new Coordinate(x, ymax), new Coordinate(xmax, ymax),
                new Coordinate(xmax, ymin), new Coordinate(x, ymin)
            });
            Polygon polyLeft = new Polygon(linLeft);
            Polygon polyRight = new Polygon(linRight);

            // Subtracting the left box keeps the part right of x and subtracting the right box
            // keeps the part left of it, so the right piece is listed first.
            IGeometry dataLeft = polygon.Difference(polyLeft);
            AddGeometryToPolygonList(result, dataLeft);
            IGeometry dataRight = polygon.Difference(polyRight);
            AddGeometryToPolygonList(result, dataRight);
            return result;
        }

        public static void GetPolygonBounds(Polygon polygon, out double xmin, out double ymin, out double xmax, out double ymax)
        {
            // Starting from opposite extremes lets the first coordinate set all four bounds; holes
            // are ignored because they lie inside the outer ring.
            xmin = double.MaxValue;
            ymin = double.MaxValue;
            xmax = double.MinValue;
            ymax = double.MinValue;

            foreach (var coordinate in polygon.ExteriorRing.Coordinates)
            {
                xmin = System.Math.Min(xmin, coordinate.X);
                ymin = System.Math.Min(ymin, coordinate.Y);
                xmax = System.Math.Max(xmax, coordinate.X);
                ymax = System.Math.Max(ymax, coordinate.Y);
            }
        }
        /// <summary>
        /// Flattens a difference result into polygons: a polygon is added directly, a multipolygon
        /// member by member, and any other geometry type is dropped.
        /// </summary>
        private static void AddGeometryToPolygonList(List<Polygon> list, IGeometry geometry)
        {
            Polygon polygon = geometry as Polygon;
            if (polygon != null)
            {
                list.Add(polygon);
                return;
            }
            //try multipolygon
            MultiPolygon multipolygon = geometry as MultiPolygon;
            if (multipolygon != null)
            {
                foreach (var polygonPart in multipolygon.Geometries)
                {
                    AddGeometryToPolygonList(list, polygonPart);
                }
            }
        }

        /// <summary>
        /// Returns a new list or adds polygons together
        /// </summary>
        /// <param name="inputPolygons"></param>
        /// <returns></returns>
        private static List<ILineString> MergeNeighborsIfResultIsNotDonut(List<ILineString> inputPolygons)
        {
            // With fewer than three outlines nothing is merged, so a polygon cut into two pieces
            // stays as two.
            if (inputPolygons.Count < 3)
                return inputPolygons;
            bool change = false;
            // A single pass over all pairs that edits the list in place; a merged partner is set
            // to null so later iterations skip it, and currentPolygon is refreshed so further
            // partners are tested against the merged outline.
            for (int i = 0; i < inputPolygons.Count - 1; i++)
            {
                ILineString currentPolygon = inputPolygons[i];
                if (currentPolygon == null)
                    continue;
                for (int i2 = i + 1; i2 < inputPolygons.Count; i2++)
                {
                    ILineString otherPolygon = inputPolygons[i2];
                    if (otherPolygon == null)
                        continue;
                    // Touching or crossing outlines are joined, but the join is kept only when the
                    // union is a single polygon with no hole; a multipolygon union fails the cast
                    // and is left alone.
                    if (currentPolygon.Intersects(otherPolygon))
                    {
                        Polygon currentPoly = new Polygon(new LinearRing(currentPolygon.Coordinates));
                        Polygon otherPoly = new Polygon(new LinearRing(otherPolygon.Coordinates));

                        Polygon unionPoly = currentPoly.Union(otherPoly) as Polygon;
                        if (unionPoly != null && unionPoly.NumInteriorRings == 0)
                        {
                            //replace polygon 1 with union poly
                            inputPolygons[i] = unionPoly.ExteriorRing;
                            currentPolygon = inputPolygons[i];
                            //remove polygon2
                            inputPolygons[i2] = null;
                            change = true;
                        }
                    }
                }
            }
            // Without a merge the same list comes back; otherwise the nulls are filtered out into
            // a new list.
            if (!change)
                return inputPolygons;

            //recreate list to have clean data
            List<ILineString> result = new List<ILineString>();
            foreach (var polygon in inputPolygons)
            {
                if (polygon != null)
                    result.Add(polygon);
            }

            return result;
        }
    }
}
