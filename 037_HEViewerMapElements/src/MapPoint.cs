/*
 * Point element whose coordinates can be set only through SetCoordinates, either from nullable
 * values or from two columns of a data reader. NullAs0 decides whether missing values become 0 or
 * are rejected, and GetGeometry builds a point unless a coordinate is NaN.
 */
using Evdania.Gis.Base;

using NetTopologySuite.Geometries;

using System;
using System.Data.Common;

namespace HE_Viewer.MapElements
{
    /// <summary>
    /// Superklasse fuer eine Punkt im Viewer.
    /// </summary>
    public class MapPoint : MapElement
    {

        #region "Eigenschaften"

        public double XKoordinate { get; private set; }

        public double YKoordinate { get; private set; }

        public bool NullAs0 { get; set; }

        #endregion // Eigenschaften

        #region "Methoden"

        /// <summary>
        /// Coordinates that were never set stay 0, so such a point lies at the origin; only NaN
        /// values lead to null.
        /// </summary>
        public override Geometry GetGeometry()
        {
            Coordinate coordinate = CreateCoordinate(XKoordinate, YKoordinate);
            if (coordinate is null)
                return null;
            return GeometryUtils.CreatePoint(coordinate);
        }

        /// <summary>
        /// With NullAs0, null becomes 0 and the call always succeeds. Without it, both values are
        /// needed, and on failure the old coordinates are kept. NaN is accepted in both cases and
        /// makes GetGeometry return null later.
        /// </summary>
        public virtual bool SetCoordinates(double? x, double? y)
        {
            if (NullAs0)
            {
                XKoordinate = x ?? 0;
                YKoordinate = y ?? 0;
                return true;
            }
            else if (x.HasValue && y.HasValue)
            {
                XKoordinate = x.Value;
                YKoordinate = y.Value;
                return true;
            }
            return false;
        }

        public bool SetCoordinates(DbDataReader reader, int idxX, int idxY)
        {
            try
            {
                double? x = (!reader.IsDBNull(idxX)) ? reader.GetDouble(idxX) : null;
                double? y = (!reader.IsDBNull(idxY)) ? reader.GetDouble(idxY) : null;
                return SetCoordinates(x, y);
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion // Methoden
    }
}
