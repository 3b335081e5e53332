/*
 * Splits a polyline into two closed polylines at two points lying on it. Both points are inserted
 * as vertices into a clone and then located by index. The vertices between them form one polyline,
 * and the remaining vertices, wrapping past the end, form the other.
 */
using Teigha.Geometry;
using Teigha.DatabaseServices;

namespace Evdania.Acad
{
    class PolylineHelper
    {

        public void DividePolyline(Teigha.DatabaseServices.Polyline poly, Point3d pt1, Point3d pt2, out DBObjectCollection collect)
        {
            collect = new DBObjectCollection();

            Teigha.DatabaseServices.Polyline poly1 = new Teigha.DatabaseServices.Polyline();
            Teigha.DatabaseServices.Polyline poly2 = new Teigha.DatabaseServices.Polyline();
            // Vertices are inserted into a clone, so the input polyline is left unchanged.
            Teigha.DatabaseServices.Polyline poly3 = poly.Clone() as Teigha.DatabaseServices.Polyline;

            Point2d pkt1 = new Point2d(pt1.X, pt1.Y);
            Point2d pkt2 = new Point2d(pt2.X, pt2.Y);

            int index1 = -1;
            int index2 = -1;
            int newIndex;
            // 1. order points in polyline
            for (int i = 0; i < poly.NumberOfVertices; i++)
            {
                if (poly.OnSegmentAt(i, pkt1, 0))
                {
                    poly3.AddVertexAt(i + 1, pkt1, 0, 0, 0);
                    break;
                }
            }
            // The second search runs over poly3, whose indices already include the first inserted
            // point.
            for (int i = 0; i < poly3.NumberOfVertices; i++)
            {
                if (poly3.OnSegmentAt(i, pkt2, 0))
                {
                    poly3.AddVertexAt(i + 1, pkt2, 0, 0, 0);
                    break;
                }
            }

            for (int i = 0; i < poly3.NumberOfVertices; i++)
            {
                Point3d p = poly3.GetPoint3dAt(i);
                Point2d p2d = new Point2d(p.X, p.Y);
                // A vertex within 0.00001 of a split point counts as that point; when several
                // vertices match, the last index wins.
                if (p2d.GetDistanceTo(pkt1) < 0.00001)
                    index1 = i;
                if (p2d.GetDistanceTo(pkt2) < 0.00001)
                    index2 = i;
            }

            // If either point was not found, collect is returned empty.
            if (index1 == -1 || index2 == -1)
                return;

            if (index1 > index2)
            {
                int tmp = index1;
                index1 = index2;
                index2 = tmp;
            }

            // 2. fill up sequentially from index1 to index2
            newIndex = 0;
            for (int i = index1; i <= index2; i++)
            {
                Point3d p3 = poly3.GetPoint3dAt(i);
                // Bulge and widths are passed as 0, so arc segments become straight, and the Z
                // coordinate is dropped.
                poly1.AddVertexAt(newIndex++, new Point2d(p3.X, p3.Y), 0, 0, 0);
            }
            poly1.Closed = true;
            collect.Add(poly1);

            // 3. fill remaining part of polyline
            newIndex = 0;
            // Example: the square (0,0),(10,0),(10,10),(0,10) split at (5,0) and (5,10) gives
            // poly3 with the split points at indices 1 and 4. poly1 gets vertices 1 to 4 and poly2
            // gets 4, 5, 0, 1, so both share the two split vertices.
            for (int i = index2; i < poly3.NumberOfVertices; i++)
            {
                Point3d p3 = poly3.GetPoint3dAt(i);
                poly2.AddVertexAt(newIndex++, new Point2d(p3.X, p3.Y), 0, 0, 0);
            }
            for (int i = 0; i <= index1; i++)
            {
                Point3d p3 = poly3.GetPoint3dAt(i);
                poly2.AddVertexAt(newIndex++, new Point2d(p3.X, p3.Y), 0, 0, 0);
            }
            poly2.Closed = true;
            collect.Add(poly2);

        }
    }
}
