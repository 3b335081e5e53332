/*
 * Recomputes the ground elevation of a shaft-like node from one to three neighbouring nodes that
 * the user picks. Go checks the node's type, asks for the selection and hands the list to
 * DoTriangleInterpolation. That method dispatches on the neighbour count: one neighbour's
 * elevation is copied, two are interpolated linearly along the line through them, and three are
 * intersected with a vertical line through the node. Any failure yields NaN, which Go turns into
 * null so nothing is written; a success sets the ground elevation.
 */
using NetTopologySuite.Geometries;
using System;
using System.Collections.Generic;
using System.Linq;
using Teigha.Geometry;
using Teigha.DatabaseServices;
using Teigha.Colors;
using System.Data.Common;

using Bricscad.Ribbon;
using Bricscad.Windows;
using Bricscad.ApplicationServices;
using ManagedApplication = Bricscad.ApplicationServices.Application;

using Evdania.Extran.Data.DataObjects;
using Evdania.Extran.Data.DataObjectsEnums;
using Evdania.Extran.Data.Net;

using LinearAlgebra;
using Evdania.Basestructures;

using Evdania.IO.Logger;

namespace Evdania.Gips
{
    /// <summary>
    /// Class used to recalculate the elevation of a node of the type Shaft. 
    /// </summary>
    public class CmdSchachtHoehenInterpolation
    {
        private const double PiHalf = Math.PI * 0.5;

        /// <summary>
        /// Polar conversion.
        /// </summary>
        private static Point2d PolarPoints(Point2d pPt, double dAng, double dDist)
        {
            // The angle is taken in radians from the positive X axis, as Math.Cos and Math.Sin
            // expect.
            return new Point2d(pPt.X + dDist * Math.Cos(dAng), pPt.Y + dDist * Math.Sin(dAng));
        }

        /// <summary>
        /// Execute the recalculation of the elevation of a node of the type
        /// Shaft.
        /// </summary>
        public static void Go(GipsProject projekt, KnotenDO fuerSchacht, out double? neueHoehe)
        {
            // Cleared first so that every early return leaves the caller with null.
            neueHoehe = null;
            if (fuerSchacht == null)
            {
                Log.Message("Kein korrektes Schachtobjekt für das interpoliert werden soll.");
                return;
            }
            // Only these four node types are interpolated; any other KnotenDO subtype returns
            // quietly with null, while a null node at least logs a message.
            if (!(fuerSchacht is SchachtDO) && !(fuerSchacht is SpeicherschachtDO) && !(fuerSchacht is AuslassDO) && !(fuerSchacht is VersickerungselementDO))
            {
                return;
            }
            List<KnotenDO> knoten = projekt.Netz.PromptUserForSchachtDOSelection();
            neueHoehe = DoTriangleInterpolation(fuerSchacht, knoten);
            if (double.IsNaN(neueHoehe.Value)) neueHoehe = null;
            if (neueHoehe != null)
            {
                fuerSchacht.Gelaendehoehe = neueHoehe.Value;
                // Only a SchachtDO also gets its Deckelhoehe set to the new value.
                if (fuerSchacht is SchachtDO) (fuerSchacht as SchachtDO).Deckelhoehe = neueHoehe.Value;
            }
            return;
        }

        /// <summary>
        /// Linear interpolation function.
        /// </summary>
        private static double LinearInterpolation(double x, double x1, double x2, double q0, double q1)
        {
            // Weights q0 and q1 by how close x is to x1 and x2; outside [x1, x2] it extrapolates.
            // Example: x1=0, x2=10, q0=100, q1=110, x=4 gives 0.6*100 + 0.4*110 = 104.
            return (x2 - x) / (x2 - x1) * q0 + (x - x1) / (x2 - x1) * q1;
        }

        /// <summary>
        /// Determinant of a 4x4 matrix.
        /// </summary>
        /// <param name="_values"></param>
        /// <returns></returns>
        private static double GetDeterminant(double[] _values)
        {
            double[] values = _values;
            // Full cofactor expansion of a 4x4 matrix stored row by row (index = row*4 + column);
            // reading the array column by column instead gives the same value, since transposing
            // keeps the determinant.
            return values[12] * values[9] * values[6] * values[3] - values[8] * values[13] * values[6] * values[3] - values[12] * values[5] * values[10] * values[3] + values[4] * values[13] * values[10] * values[3] + values[8] * values[5] * values[14] * values[3] - values[4] * values[9] * values[14] * values[3] -
                   values[12] * values[9] * values[2] * values[7] + values[8] * values[13] * values[2] * values[7] + values[12] * values[1] * values[10] * values[7] - values[0] * values[13] * values[10] * values[7] - values[8] * values[1] * values[14] * values[7] + values[0] * values[9] * values[14] * values[7] + values[12] * values[5] * values[2] * values[11] - values[4] * values[13] * values[2] * values[11] -
                   values[12] * values[1] * values[6] * values[11] + values[0] * values[13] * values[6] * values[11] + values[4] * values[1] * values[14] * values[11] - values[0] * values[5] * values[14] * values[11] - values[8] * values[5] * values[2] * values[15] + values[4] * values[9] * values[2] * values[15] + values[8] * values[1] * values[6] * values[15] -
                   values[0] * values[9] * values[6] * values[15] - values[4] * values[1] * values[10] * values[15] + values[0] * values[5] * values[10] * values[15];
        }

        /// <summary>
        /// True only when the node and every neighbour have both X and Y; elevations are not
        /// checked here.
        /// </summary>
        private static bool CheckCoordinates(KnotenDO current, IEnumerable<KnotenDO> others)
        {
            if(!current.XKoordinate.HasValue || !current.YKoordinate.HasValue)
            {
                return false;
            }
            return others.All(knoten => knoten.XKoordinate.HasValue && knoten.YKoordinate.HasValue);
        }

        private static double ZweiSchachtInterpolation(KnotenDO current, List<KnotenDO> others)
        {
            // Set points
            KnotenDO knoten1KnotenDO = others.ElementAt(0);
            KnotenDO knoten2KnotenDO = others.ElementAt(1);
            Point2d knoten1 = new Point2d((double)knoten1KnotenDO.XKoordinate, (double)knoten1KnotenDO.YKoordinate);
            Point2d knoten2 = new Point2d((double)knoten2KnotenDO.XKoordinate, (double)knoten2KnotenDO.YKoordinate);

            // The closest point on the infinite line through both neighbours is the projection of
            // the node onto it.
            Line2d shaftLine = new Line2d(knoten1, knoten2);
            // calculate the intersection point
            PointOnCurve2d intersectionPoint = shaftLine.GetClosestPointTo(new Point2d(current.XKoordinate.Value, current.YKoordinate.Value));

            // Distance is negative when the projection lies behind knoten1, away from knoten2.
            double distPointsFoundToKnoten1 = knoten1.GetDistanceTo(intersectionPoint.Point);
            // Makes the distance signed so that projections before knoten1 extrapolate instead of
            // mirroring. Example: knoten1 (0,0) at 100 and knoten2 (10,0) at 110; a node at (4,3)
            // projects to (4,0) and gives 104, while (-2,1) gives -2 and so 98.
            if ((intersectionPoint.Point - knoten1).DotProduct(knoten2 - knoten1) < 0) distPointsFoundToKnoten1 = -distPointsFoundToKnoten1;
            shaftLine.Dispose();

            // knoten1 sits at 0 and knoten2 at the line's length on the interpolation axis.
            return LinearInterpolation(distPointsFoundToKnoten1, 0, knoten1.GetDistanceTo(knoten2), others.ElementAt(0).Gelaendehoehe, others.ElementAt(1).Gelaendehoehe);
        }

        private static double DreiSchachtInterpolation(KnotenDO current, List<KnotenDO> others)
        {
            Point3d punktA = new Point3d((double)(others.ElementAt(0).XKoordinate),
                (double)(others.ElementAt(0).YKoordinate),
                others.ElementAt(0).Gelaendehoehe);
            Point3d punktB = new Point3d((double)(others.ElementAt(1).XKoordinate),
                (double)(others.ElementAt(1).YKoordinate),
                others.ElementAt(1).Gelaendehoehe);
            Point3d punktC = new Point3d((double)(others.ElementAt(2).XKoordinate),
                (double)(others.ElementAt(2).YKoordinate),
                others.ElementAt(2).Gelaendehoehe);
            // punktOben and punktUnten span a vertical line through the node at Z=0 and Z=1, whose
            // intersection with the plane through A, B and C is sought.
            Point3d punktOben = new Point3d((double)(current.XKoordinate),
                (double)(current.YKoordinate),
                0);
            Point3d punktUnten = new Point3d((double)(current.XKoordinate),
                (double)(current.YKoordinate),
                1);

            // Each column holds a point in homogeneous form (1, x, y, z); the determinant with the
            // node's point in the last column is zero exactly when that point lies on the plane.
            double[] values1 = new double[] { 1, 1, 1, 1,
                                             punktA.X, punktB.X, punktC.X, punktUnten.X,
                                             punktA.Y, punktB.Y, punktC.Y, punktUnten.Y,
                                             punktA.Z, punktB.Z, punktC.Z, punktUnten.Z };
            // The last column here is the direction (0, 0, 0, -1) of the vertical line, so the
            // ratio of both determinants gives the line parameter of the intersection.
            double[] values2 = new double[] { 1, 1, 1, 0,
                                             punktA.X, punktB.X, punktC.X, punktOben.X - punktUnten.X,
                                             punktA.Y, punktB.Y, punktC.Y, punktOben.Y - punktUnten.Y,
                                             punktA.Z, punktB.Z, punktC.Z, punktOben.Z - punktUnten.Z };
            double obereDeterminante = GetDeterminant(values1);
            double untereDeterminante = GetDeterminant(values2);
            // Sign flip from the line–plane formula t = -det1/det2. Example: if A, B and C all
            // have elevation 100, t comes out as -99.
            double t = obereDeterminante / untereDeterminante * -1;

            // Because the direction is (0, 0, -1), this reduces to 1 - t; with t = -99 it gives
            // 100.
            return punktUnten.Z + (punktOben.Z - punktUnten.Z) * t;
        }


        private static double DoTriangleInterpolation(KnotenDO current, List<KnotenDO> others)
        {
            // Accepts one to three neighbours; otherwise NaN is returned after a message.
            if(!others.Any() || others.Count > 3)
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.GelaendeHoehenInterpolationSchachtAnzahlMeldung);
                // NaN tells Go that no elevation was found, so nothing is written to the shaft.
                return double.NaN;
            }
            // Runs after the count check, so the coordinate message appears only for a valid
            // number of neighbours.
            if(!CheckCoordinates(current, others))
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.SchachtHatKeineKoordinaten);
                return double.NaN;
            }
            if (others.Count == 1)
            {
                // A single neighbour's elevation is copied unchanged, whatever its distance from
                // the node.
                return others.ElementAt(0).Gelaendehoehe;
            }
            if (others.Count == 2)
            {
                return ZweiSchachtInterpolation(current, others);
            }

            return DreiSchachtInterpolation(current, others);
        }
    }
}
