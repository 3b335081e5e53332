namespace Thiessen.Utilities {
    using System;
    using System.Collections.Generic;
    using Thiessen.Core.Classic.Diagrams;
    using Thiessen.Core.Classic.Fortune;
    using Thiessen.Topology;

    /// <summary>
    /// Representation of simple thiessen spatial index.
    /// </summary>
    /// <typeparam name="T">Type of geometry inside spatial index.</typeparam>
    public class ThiessenSimpleSpatialIndex<T> where T: IThiessenExtentProvider {
        /// <summary>
        /// Initializes a new instance of the <see cref="ThiessenSimpleSpatialIndex&lt;T&gt;"/> class.
        /// </summary>
        public ThiessenSimpleSpatialIndex()
            : this(100.0d) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThiessenSimpleSpatialIndex&lt;T&gt;"/> class.
        /// </summary>
        /// <param name="spatialIndexEdgeLength">The edge length.</param>
        public ThiessenSimpleSpatialIndex(double spatialIndexEdgeLength) {
            this.SpatialIndexEdgeLength = spatialIndexEdgeLength;
            this.GeometryByExtent = new Dictionary<ThiessenIndexPair, List<T>>();
            this.SpatialIndexStartX = Double.NaN;
            this.SpatialIndexStartY = Double.NaN;
        }

        /// <summary>
        /// Gets the spatial index edge length.
        /// </summary>
        private double SpatialIndexEdgeLength {
            get;
            set;
        }

        /// <summary>
        /// Gets the index start X.
        /// </summary>
        private double SpatialIndexStartX {
            get;
            set;
        }

        /// <summary>
        /// Gets the index start Y.
        /// </summary>
        private double SpatialIndexStartY {
            get;
            set;
        }

        /// <summary>
        /// Gets the dictionary with index and geomtry.
        /// </summary>
        private Dictionary<ThiessenIndexPair, List<T>> GeometryByExtent {
            get;
            set;
        }

        /// <summary>
        /// Gets the left, bottom index pair for given point.
        /// </summary>
        /// <param name="point">Test point.</param>
        /// <returns>Index pair of point.</returns>
        private ThiessenIndexPair GetIndexPair(FortuneVector point) {
            // Cells are squares of the edge length, counted from the index origin. Floor keeps
            // negative offsets in the cell below: -0.5 maps to cell -1, not 0.
            return new ThiessenIndexPair((point.X - this.SpatialIndexStartX) / this.SpatialIndexEdgeLength, (point.Y - this.SpatialIndexStartY) / this.SpatialIndexEdgeLength);
        }

        /// <summary>
        /// Gets the left, bottom index pair for given point.
        /// </summary>
        /// <param name="point">Test point.</param>
        /// <returns>Index pair of point.</returns>
        private ThiessenIndexPair GetIndexPair(ISimpleTopologyVertex point) {
            return new ThiessenIndexPair((point.X - this.SpatialIndexStartX) / this.SpatialIndexEdgeLength, (point.Y - this.SpatialIndexStartY) / this.SpatialIndexEdgeLength);
        }

        /// <summary>
        /// Gets the geometries intersecting the given point left, bottom index cell.
        /// </summary>
        /// <param name="indexCell">Index with cell coordinates.</param>
        /// <returns>Potentially intersecting geometries.</returns>
        public List<T> GetCellIntersectingGeometries(ThiessenIndexPair indexCell) {
            List<T> geometries;
            // The stored list is returned as is, so callers that change it change the index. A
            // cell with no entry gets a fresh empty list.
            if (this.GeometryByExtent.TryGetValue(indexCell, out geometries)) {
                return geometries;
            }

            return new List<T>();
        }

        /// <summary>
        /// Gets the geometries intersecting the given point left, bottom index cell.
        /// </summary>
        /// <param name="point">Test point.</param>
        /// <returns>Potentially intersecting geometries.</returns>
        public List<T> GetPotentiallyIntersectingGeometries(FortuneVector point) {
            // Find indexes of point.
            ThiessenIndexPair indexPair = this.GetIndexPair(point);

            return this.GetCellIntersectingGeometries(indexPair);
        }

        /// <summary>
        /// Gets the geometries intersecting the given point left, bottom index cell.
        /// </summary>
        /// <param name="point">Test point.</param>
        /// <returns>Potentially intersecting geometries.</returns>
        public List<T> GetPotentiallyIntersectingGeometries(ISimpleTopologyVertex point) {
            // Find indexes of point.
            ThiessenIndexPair indexPair = this.GetIndexPair(point);

            return this.GetCellIntersectingGeometries(indexPair);
        }

        /// <summary>
        /// Gets geometry new index coverage.
        /// </summary>
        /// <param name="shapeEnvelope">Geometry shape envelope.</param>
        /// <returns>Index coverage.</returns>
        public ThiessenSpatialIndexExtent GetIndexCoverage(Extent shapeEnvelope) {
            // The envelope is mapped to an inclusive range of cells. For example, with an origin
            // of (0,0) and an edge of 100, X from 150 to 320 covers cells 1 to 3.
            return new ThiessenSpatialIndexExtent() {
                From = new ThiessenIndexPair((shapeEnvelope.XMin - this.SpatialIndexStartX) / this.SpatialIndexEdgeLength, (shapeEnvelope.YMin - this.SpatialIndexStartY) / this.SpatialIndexEdgeLength),
                To = new ThiessenIndexPair((shapeEnvelope.XMax - this.SpatialIndexStartX) / this.SpatialIndexEdgeLength, (shapeEnvelope.YMax - this.SpatialIndexStartY) / this.SpatialIndexEdgeLength)
            };
        }

        /// <summary>
        /// Adds the geometry to this simple spatial index.
        /// </summary>
        /// <param name="geometry">Geometry for adding.</param>
        public void AddGeometry(T geometry) {
            // The first geometry added fixes the index origin at its extent's centre. Every later
            // cell is measured from there, so lookups made before any geometry is added use NaN
            // and map to arbitrary cells.
            if (Double.IsNaN(this.SpatialIndexStartX) || Double.IsNaN(this.SpatialIndexStartY)) {
                this.SpatialIndexStartX = (geometry.ThiessenExtent.XMax + geometry.ThiessenExtent.XMin) / 2;
                this.SpatialIndexStartY = (geometry.ThiessenExtent.YMax + geometry.ThiessenExtent.YMin) / 2;
            }

            // A geometry is listed in every cell its envelope touches, so a geometry spanning
            // several cells is returned once per cell queried.
            foreach (ThiessenIndexPair index in this.GetIndexCoverage(geometry.ThiessenExtent).AllIndexCells()) {
                List<T> geometries;
                if (this.GeometryByExtent.TryGetValue(index, out geometries) == false) {
                    geometries = new List<T>();
                    this.GeometryByExtent[index] = geometries;
                }

                geometries.Add(geometry);
            }
        }
    }
}
