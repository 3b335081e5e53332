/*
 * Splits a polyline into two closed polylines at two points that lie on it. Each point is inserted
 * as a vertex into a clone, the vertex indices of both points are found, and the vertices between
 * them form one piece while the rest, wrapping past the end, form the other. Both pieces are added
 * to collect; if either point cannot be located, collect stays empty.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Geometry;

namespace Evdania.Acad
{
  internal class PolylineHelper
  {
    public void DividePolyline(Polyline poly, Point3d pt1, Point3d pt2, out DBObjectCollection collect)
    {
      collect = new DBObjectCollection();

      Polyline p2 = new Polyline();
      Polyline p3 = new Polyline();
      Polyline poly_tmp = ((Polyline)poly.Clone());

      Point2d pt_a = new Point2d(pt1.X, pt1.Y);
      Point2d pt_b = new Point2d(pt2.X, pt2.Y);

      int s_start = -1;
      int s_end = -1;
      int temp;

      for (int i = 0; i < poly.NumberOfVertices; i++)
      {
        if (poly.OnSegmentAt(i, pt_a, 0))
        {
          poly_tmp.AddVertexAt(i + 1, pt_a, 0, 0, 0);
          break;
        }
      }
      // This search runs on the clone, so its indices already include the vertex inserted for
      // pt_a.
      for (int i = 0; i < poly_tmp.NumberOfVertices; i++)
      {
        if (poly_tmp.OnSegmentAt(i, pt_b, 0))
        {
          poly_tmp.AddVertexAt(i + 1, pt_b, 0, 0, 0);
          break;
        }
      }

      // The last vertex within 1e-05 of each point wins, so a point that matches an existing
      // vertex is still found.
      for (int i = 0; i < poly_tmp.NumberOfVertices; i++)
      {
        Point3d pt_test = poly_tmp.GetPoint3dAt(i);
        Point2d test_pt = new Point2d(pt_test.X, pt_test.Y);
        if (test_pt.GetDistanceTo(pt_a) < 1e-05)
          s_start = i;
        if (test_pt.GetDistanceTo(pt_b) < 1e-05)
          s_end = i;
      }

      if ((s_start == -1) || (s_end == -1)) return;
      if (s_start > s_end)
      {
        temp = s_start;
        s_start = s_end;
        s_end = temp;
      }


      temp = 0;
      for (int i = s_start; i <= s_end; i++)
      {
        Point3d pt = poly_tmp.GetPoint3dAt(i);
        p2.AddVertexAt(temp++, new Point2d(pt.X, pt.Y), 0, 0, 0);
      }
      p2.Closed = true;

      collect.Add(p2);

      temp = 0;
      // With vertices 0 to 5, s_start 1 and s_end 4, p2 gets 1,2,3,4 and p3 gets 4,5,0,1. Bulges,
      // widths and Z are dropped.
      for (int i = s_end; i < poly_tmp.NumberOfVertices; i++)
      {
        Point3d pt = poly_tmp.GetPoint3dAt(i);
        p3.AddVertexAt(temp++, new Point2d(pt.X, pt.Y), 0, 0, 0);
      }
      for (int i = 0; i <= s_start; i++)
      {
        Point3d pt = poly_tmp.GetPoint3dAt(i);
        p3.AddVertexAt(temp++, new Point2d(pt.X, pt.Y), 0, 0, 0);
      }
      p3.Closed = true;

      collect.Add(p3);
    }

  }
}
