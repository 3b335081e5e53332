using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Evdania.Acad;
using Evdania.Extran.Data.DataObjects;
using Evdania.Gips.Properties;
using Evdania.IO.Logger;

namespace Evdania.Gips
{
    /// <summary>
    /// Estimates a node's ground elevation from one to three picked neighbours and writes the
    /// result back onto the node.
    /// </summary>
    public class CmdSchachtHoehenInterpolation
    {
        /// <summary>
        ///     Half of mathematical pi.
        /// </summary>
        private const double PiHalf = Math.PI / 2;

        /// <summary>
        /// Point at distance dDist from pPt in direction dAng, measured in radians from the
        /// positive X axis.
        /// </summary>
        private static Point2d PolarPoints(Point2d pPt, double dAng, double dDist)
        {
            return new Point2d(pPt.X + dDist * Math.Cos(dAng), pPt.Y + dDist * Math.Sin(dAng));
        }

        /// <summary>
        ///     Triggers the command to interpolate the elevation of a inlet or manhole based on its surrounding inlets and manholes.
        /// </summary>
        /// <param name="projekt">Project the found items belong too</param>
        /// <param name="fuerSchacht">Inlet or Manhole for what is interpolated</param>
        /// <param name="neueHoehe">New elevation, null if nothing has been changed</param>
        public static void Go(GipsProject projekt, KnotenDO fuerSchacht, out double? neueHoehe)
        {
            // Cleared up front so every early return reports that nothing changed.
            neueHoehe = null;

            // Method failed if there is no node to interpolate for
            if (fuerSchacht == null)
            {
                Log.Message("Kein korrektes Schachtobjekt für das interpoliert werden soll.");
                return;
            }

            // Check if the node is of a supported kind
            if (!(fuerSchacht is SchachtDO || fuerSchacht is SpeicherschachtDO || fuerSchacht is AuslassDO ||
                fuerSchacht is VersickerungselementDO))
            {
                return;
            }

            // Get all Inlets and manholes via selection
            var sel = projekt.Netz.PromptUserForSchachtDOSelection();

            // An invalid selection yields NaN, so nothing is written back.
            neueHoehe = DoTriangleInterpolation(fuerSchacht, sel);
            if (double.IsNaN(neueHoehe.Value)) neueHoehe = null;

            if (neueHoehe.HasValue)
            {
                fuerSchacht.Gelaendehoehe = neueHoehe.Value;
                // Only manholes carry a cover elevation; the other supported kinds get the ground
                // elevation alone.
                if (fuerSchacht is SchachtDO)
                {
                    (fuerSchacht as SchachtDO).Deckelhoehe = neueHoehe.Value;
                }
            }
        }

        /// <summary>
        /// Straight-line blend between q0 at x1 and q1 at x2; x1 equal to x2 divides by zero.
        /// Example: x=2, x1=0, x2=10, q0=100, q1=110 gives 0.8*100 + 0.2*110 = 102.
        /// </summary>
        private static double LinearInterpolation(double x, double x1, double x2, double q0, double q1)
        {
            return (x2 - x) / (x2 - x1) * q0 + (x - x1) / (x2 - x1) * q1;
        }

        /// <summary>
        /// Determinant of a 4x4 matrix held row by row in 16 values, expanded fully without
        /// pivoting.
        /// </summary>
        private static double GetDeterminant(double[] _values)
        {
            var _m = _values;

            return _m[12] * _m[9] * _m[6] * _m[3]
            - _m[8] * _m[13] * _m[6] * _m[3]
            - _m[12] * _m[5] * _m[10] * _m[3]
            + _m[4] * _m[13] * _m[10] * _m[3]
            + _m[8] * _m[5] * _m[14] * _m[3]
            - _m[4] * _m[9] * _m[14] * _m[3]
            - _m[12] * _m[9] * _m[2] * _m[7]
            + _m[8] * _m[13] * _m[2] * _m[7]
            + _m[12] * _m[1] * _m[10] * _m[7]
            - _m[0] * _m[13] * _m[10] * _m[7]
            - _m[8] * _m[1] * _m[14] * _m[7]
            + _m[0] * _m[9] * _m[14] * _m[7]
            + _m[12] * _m[5] * _m[2] * _m[11]
            - _m[4] * _m[13] * _m[2] * _m[11]
            - _m[12] * _m[1] * _m[6] * _m[11]
            + _m[0] * _m[13] * _m[6] * _m[11]
            + _m[4] * _m[1] * _m[14] * _m[11]
            - _m[0] * _m[5] * _m[14] * _m[11]
            - _m[8] * _m[5] * _m[2] * _m[15]
            + _m[4] * _m[9] * _m[2] * _m[15]
            + _m[8] * _m[1] * _m[6] * _m[15]
            - _m[0] * _m[9] * _m[6] * _m[15]
            - _m[4] * _m[1] * _m[10] * _m[15]
            + _m[0] * _m[5] * _m[10] * _m[15];
        }

        private static bool CheckCoordinates(KnotenDO current, IEnumerable<KnotenDO> others)
        {
            if (!(current.XKoordinate.HasValue && current.YKoordinate.HasValue))
            {
                return false;
            }

            // An empty list passes this check, so callers must test the count themselves.
            return others.All(knoten => knoten.XKoordinate.HasValue && knoten.YKoordinate.HasValue);
        }

        private static double ZweiSchachtInterpolation(KnotenDO current, List<KnotenDO> others)
        {
            var first = others.ElementAt(0);
            var second = others.ElementAt(1);

            var pt1 = new Point2d(first.XKoordinate.Value, first.YKoordinate.Value);
            var pt2 = new Point2d(second.XKoordinate.Value, second.YKoordinate.Value);
            var zw = new Line2d(pt1, pt2);
            // Foot of the perpendicular from the node onto the line through both neighbours; it
            // can lie beyond either end, which extrapolates the elevation.
            var ptperp = zw.GetClosestPointTo(new Point2d(current.XKoordinate.Value, current.YKoordinate.Value));
            // Distance is signed: negative when the foot lies behind pt1, as seen from pt2.
            var dist = pt1.GetDistanceTo(ptperp.Point);
            if ((ptperp.Point - pt1).DotProduct(pt2 - pt1) < 0)
            {
                dist = -dist;
            }
            // Line2d holds a native resource, so it is released once the projection is done.
            zw.Dispose();

            // Coinciding neighbours give a zero segment length and a division by zero.
            return LinearInterpolation(
                                       dist,
                                       0,
                                       pt1.GetDistanceTo(
                                                         pt2),
                                       others.ElementAt(0).Gelaendehoehe,
                                       others.ElementAt(1).Gelaendehoehe);
        }

        /// <summary>
        /// Intersects the plane through the three neighbours (x, y, ground elevation) with a
        /// vertical line through the node, using the determinant form of the line-plane
        /// intersection.
        /// </summary>
        private static double DreiSchachtInterpolation(KnotenDO current, List<KnotenDO> others)
        {
            var third = new Point3d(others.ElementAt(0).XKoordinate.Value, others.ElementAt(0).YKoordinate.Value, others.ElementAt(0).Gelaendehoehe);
            var fourth = new Point3d(others.ElementAt(1).XKoordinate.Value, others.ElementAt(1).YKoordinate.Value, others.ElementAt(1).Gelaendehoehe);
            var five = new Point3d(others.ElementAt(2).XKoordinate.Value, others.ElementAt(2).YKoordinate.Value, others.ElementAt(2).Gelaendehoehe);
            var currentTop = new Point3d(current.XKoordinate.Value, current.YKoordinate.Value, 0);
            // Two points one unit apart on the vertical line; their difference is the line's
            // direction.
            var currentBottom = new Point3d(current.XKoordinate.Value, current.YKoordinate.Value, 1);

            var _pValues = new double[]
   {
                1,1,1,1,
                third.X, fourth.X, five.X, currentBottom.X,
                third.Y, fourth.Y, five.Y, currentBottom.Y,
                third.Z, fourth.Z, five.Z, currentBottom.Z
           };
            var _tValues = new double[]
            {
                1,1,1,0,
                third.X, fourth.X, five.X, currentTop.X-currentBottom.X,
                third.Y, fourth.Y, five.Y, currentTop.Y-currentBottom.Y,
                third.Z, fourth.Z, five.Z, currentTop.Z-currentBottom.Z
            };

            var det1 = GetDeterminant(_pValues);
            var det2 = GetDeterminant(_tValues);
            // Parameter t along the line measured from currentBottom; the minus sign comes from
            // the intersection formula.
            var res = -1 * (det1 / det2);

            // Because the direction is (0,0,-1), z equals 1 - t. Collinear neighbours make det2
            // zero and the result not finite.
            double z = currentBottom.Z + ((currentTop.Z - currentBottom.Z) * res);

            return z;
        }

        /// <summary>
        ///     Performs triangle interpolation for manholes and inlets.
        ///     If one other is selected: its elevation will be used.
        ///     If two others are selected: will be interpolated on the nearest line berween both
        ///     If three others are selected: child and three morher will be interpolated on a triangle
        /// </summary>
        /// <param name="current">Inlet or manhole to interpolate for</param>
        /// <param name="others">List of inlets or manholes for the interpolation</param>
        /// <returns>interpolated elevation for current</returns>
        private static double DoTriangleInterpolation(KnotenDO current, List<KnotenDO> others)
        {
            double invalid = double.NaN;
            // Zero or more than three picks give NaN (nothing written) after a warning.
            if (!others.Any() || others.Count > 3)
            {
                MessageBox.Show(Resources.GelaendeHoehenInterpolationSchachtAnzahlMeldung);
                return invalid;
            }

            if (!CheckCoordinates(current, others))
            {
                MessageBox.Show(Resources.SchachtHatKeineKoordinaten);
                return invalid;
            }

            if (others.Count == 1)
            {
                // With one neighbour its elevation is taken as is, whatever the distance.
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
