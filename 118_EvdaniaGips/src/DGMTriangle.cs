// Written for the build from its caller (Hoehenmodell; the class was in no part): a triangle of the terrain
// model, its corners as indices into the model's point list and as the points, with its bounding box.
using System;
using System.Collections.Generic;

namespace Evdania.Gips
{
    internal class DGMTriangle : IHasBoundingBox
    {
        public readonly int N0, N1, N2;
        public readonly DGMPoint P0, P1, P2;
        public readonly double llx, lly, urx, ury;

        public DGMTriangle(int n0, int n1, int n2, List<DGMPoint> points)
        {
            N0 = n0;
            N1 = n1;
            N2 = n2;
            P0 = points[n0];
            P1 = points[n1];
            P2 = points[n2];
            llx = Math.Min(P0.X, Math.Min(P1.X, P2.X));
            lly = Math.Min(P0.Y, Math.Min(P1.Y, P2.Y));
            urx = Math.Max(P0.X, Math.Max(P1.X, P2.X));
            ury = Math.Max(P0.Y, Math.Max(P1.Y, P2.Y));
        }

        public GipsAaBb GetAaBb()
        {
            return new GipsAaBb(llx, lly, urx, ury);
        }
    }
}
