/*
 * A topology vertex holds a cloned point plus the edges meeting at it. Equality and hashing use
 * coordinates at three decimals, so a vertex also equals a plain engine point at the same place.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Thiessen.CoreGeometry;
using Thiessen.Utilities;

namespace Thiessen.Topology
{
    [DebuggerDisplay("X = {X} | Y = {Y} | quasy node = {IsQuasy}")]
    public class SimpleTopologyVertex : ISimpleTopologyVertex
    {
        #region ctor

        public SimpleTopologyVertex(IEnginePoint point)
        {
            Edges = new UniqueValueList<ISimpleTopologyEdge>();
            Geometry = point.CreateClone<IEnginePoint>();
        }

        #endregion

        #region Properties

        public IEnginePoint Geometry { get; private set; }

        public double X { get { return Geometry.X; } }

        public double Y { get { return Geometry.Y; } }

        public IList<ISimpleTopologyEdge> Edges { get; private set; }

        /// <summary>
        /// Quasi means at most two edges meet at this vertex.
        /// </summary>
        public bool IsQuasy { get { return Edges.Count <= 2; } }

        #endregion

        public override bool Equals(object obj)
        {
            if(obj == null)
                return false;

            // An engine point is compared by its coordinates, which lets ring code test vertices
            // directly against segment end points.
            if(obj is IEnginePoint)
                return ThiessenConstructionUtilties.AreValuesStrictEqualWithPrecision(X, ((IEnginePoint) obj).X, 3) &&
                       ThiessenConstructionUtilties.AreValuesStrictEqualWithPrecision(Y, ((IEnginePoint)obj).Y, 3);

            return obj is ISimpleTopologyVertex && (ThiessenConstructionUtilties.AreValuesStrictEqualWithPrecision(X, ((ISimpleTopologyVertex)obj).X, 3) &&
                  ThiessenConstructionUtilties.AreValuesStrictEqualWithPrecision(Y, ((ISimpleTopologyVertex)obj).Y, 3));
        }

        public override int GetHashCode()
        {
            // The hash is built from X and Y rounded to three decimals, the same precision that
            // Equals passes to its comparisons.
            return Math.Round(X, 3).GetHashCode() ^ Math.Round(Y, 3).GetHashCode();
        }
    }
}
