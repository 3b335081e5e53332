/*
 * Splits a boundary into square tiles so each can be processed separately. The boundary is first
 * re-wrapped from a clone of its polygon. If the total line length is under MAX_POLYLINES_LENGTH
 * or the boundary fits in one square, that single boundary is returned. Otherwise a grid of
 * squares is laid from the extent's minimum corner, each SINGLE_POLYGON_FOR_THIESSEN_EDGE_M meters
 * converted into the boundary's units. Each square's intersection with the boundary that has
 * positive width and height becomes a sub-boundary, which keeps the full polygon as its absolute
 * boundary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Thiessen.Construction.Components;
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Thiessen.Construction
{
    public class SubBoundaryConstructor : IThiessenSubBoundaryConstructor
    {
        /// <summary>
        /// Tile side in meters; GetMaxAreaSizeAllowed converts it into geometry units for each
        /// boundary.
        /// </summary>
        public static double SINGLE_POLYGON_FOR_THIESSEN_EDGE_M = 10000;
        /// <summary>
        /// Compared directly with ThiessenLines.TotalLength, with no unit conversion.
        /// </summary>
        public static double MAX_POLYLINES_LENGTH = 10000;

        public IThiessenLineCollection ThiessenLines { get; set; }

        public double Tolerance { get; set; }

        public IList<IThiessenBoundary> SplitToSubBoundaries(IThiessenBoundary boundary)
        {
            // Splitting works on a clone, so intersections below never act on the caller's
            // polygon.
            boundary = PreprocessBoundaryForSplitting(boundary);
            if (NoSplittingRequired(boundary))
            {
                return new List<IThiessenBoundary>()
                           {
                               boundary
                           };
            }

            return DoSplit(boundary);
        }

        private bool NoSplittingRequired(IThiessenBoundary boundary)
        {
            // Short total line length skips splitting regardless of how large the boundary is.
            if (ThiessenLines.TotalLength < MAX_POLYLINES_LENGTH)
            {
                return true;
            }

            double maxSize = GetMaxAreaSizeAllowed(boundary);
            Extent extent = boundary.CalculateExtent();

            if ((extent.Width <= maxSize) && (extent.Height <= maxSize))
            {
                return true;
            }

            return false;
        }

        private IList<IThiessenBoundary> DoSplit(IThiessenBoundary boundary)
        {
            List<IThiessenBoundary> boundaries = new List<IThiessenBoundary>();

            double maxSize = GetMaxAreaSizeAllowed(boundary);
            Extent extent = boundary.CalculateExtent();

            // Example: a height of 23000 with maxSize 10000 gives 2.3 + 0.5 = 2.8, which rounds to
            // 3 rows, enough to cover the whole height.
            int vertNumber = (int)Math.Round(extent.Height / maxSize + 0.5 - double.Epsilon);
            int horNumber = (int)Math.Round(extent.Width / maxSize + 0.5 - double.Epsilon);

            for (int vert = 0; vert < vertNumber; vert++)
            {
                // Rows and columns start at the extent's minimum corner and step by maxSize.
                // Squares past the far edge are dropped by CutSubBoundaryOut when their
                // intersection is empty.
                double sourceY = extent.YMin + maxSize * vert;

                for (int hor = 0; hor < horNumber; hor++)
                {
                    double sourceX = extent.XMin + maxSize * hor;

                    IThiessenBoundary subBoundary = CutSubBoundaryOut(boundary, sourceX, sourceY, maxSize);
                    if (subBoundary != null)
                    {
                        boundaries.Add(subBoundary);
                    }
                }
            }

            return boundaries;
        }

        /// <summary>
        /// The same polygon serves as both the boundary and the absolute boundary, built with
        /// ConstructAsAbsolute.
        /// </summary>
        private IThiessenBoundary WrapAsThiessenBoundary(IEnginePolygon sourcePolygon)
        {
            return new ThiessenBoundaryConstructorWithAbsoluteEdges()
                   {
                       BoundaryPolygon = sourcePolygon,
                       AbsoluteBoundaryPolygon = sourcePolygon
                   }.ConstructAsAbsolute();
        }

        /// <summary>
        /// The piece is cloned, while the full source polygon stays the absolute boundary, so each
        /// tile still knows the whole shape it came from.
        /// </summary>
        private IThiessenBoundary CreateSubBoundary(IEnginePolygon partialPolygon, IEnginePolygon sourcePolygon)
        {
            return new ThiessenBoundaryConstructorWithAbsoluteEdges()
                   {
                       BoundaryPolygon = partialPolygon.CreateClone<IEnginePolygon>(),
                       AbsoluteBoundaryPolygon = sourcePolygon
                   }.Construct();
        }

        private IThiessenBoundary PreprocessBoundaryForSplitting(IThiessenBoundary boundary)
        {
            return WrapAsThiessenBoundary(boundary.BoundaryAsPolygon.CreateClone<IEnginePolygon>());
        }

        private IThiessenBoundary CutSubBoundaryOut(IThiessenBoundary boundary, double fromX, double fromY, double sideSize)
        {
            IEnginePolygon boundaryPolygon = boundary.BoundaryAsPolygon;
            Extent cutExtent = new Extent(fromX, fromY, fromX + sideSize, fromY + sideSize);
            IEnginePolygon subPolygon = boundaryPolygon.Intersect(cutExtent);

            // Empty pieces, and pieces of zero width or height that only touch the square along an
            // edge or at a point, are discarded.
            if (!subPolygon.IsEmpty && subPolygon.ShapeExtent.Height > 0 && subPolygon.ShapeExtent.Width > 0)
            {
                return CreateSubBoundary(subPolygon, boundaryPolygon);
            }

            return null;
        }

        private double GetMaxAreaSizeAllowed(IThiessenBoundary boundary)
        {
            // The fixed meter size is converted into the units of this boundary's polygon.
            return EngineGeometryFactory.Default.ConvertFromMetersToGeometryUnits(SINGLE_POLYGON_FOR_THIESSEN_EDGE_M, boundary.BoundaryAsPolygon);
        }
    }
}
