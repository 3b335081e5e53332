namespace Thiessen {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Thiessen.CommonCore.Components;
    using Thiessen.Core.Classic.Diagrams;
    using Thiessen.Core.Classic.Fortune;
    using Thiessen.Construction.Components;
    using System.Globalization;
    using Thiessen.CoreGeometry;

    /// <summary>
    /// Provides polygons thiessen construction from collection of points inside catchment area.
    /// </summary>
    public class ThiessenPolygonBuilderForPoints {
        /// <summary>
        /// Shapely thiessen builder for point maps with internal algorithm.
        /// </summary>
        private readonly VoronoiDiagramBuilder m_diagramBuilder = new VoronoiDiagramBuilder();

        /// <summary>
        /// Initializes a new instance of the <see cref="ThiessenPolygonBuilderForPoints"/> class.
        /// </summary>
        public ThiessenPolygonBuilderForPoints() {
            this.PolygonConstructor = new PolygonCollectionConstructor();
        }

        /// <summary>
        /// Gets or sets the catchment polygon, which restrict thiessen calculation.
        /// </summary>
        public IEnginePolygon CatchmentPolygon { get; set; }

        /// <summary>
        /// Gets or sets the spatial reference used for thiessen calculation.
        /// </summary>
        public IEngineSpatialReference CalculationSpatialReference { get; set; }

        /// <summary>
        /// Gets or sets the spatial reference of the resulting polygons.
        /// </summary>
        public IEngineSpatialReference OutputSpatialReference { get; set; }

        /// <summary>
        /// Gets or sets the collection points, which provides source data for thiessen calculation.
        /// </summary>
        public IEnumerable<IEnginePoint> Points { get; set; }

        /// <summary>
        /// Gets or sets the polygon constructor for thiessen building.
        /// </summary>
        private PolygonCollectionConstructor PolygonConstructor { get; set; }

        /// <summary>
        /// Builds one region per source point, clips it to the catchment and returns it with the
        /// index of its point in Points. Points and CatchmentPolygon must be set first.
        /// </summary>
        public IThiessenResultPolygonsCollection BuildPolygons() {
            this.PolygonConstructor.CalculationSpatialReference = this.CalculationSpatialReference;
            this.PolygonConstructor.OutputSpatialReference = this.OutputSpatialReference;

            // Coordinates are taken as given and are not projected, so the points must already be
            // in the calculation spatial reference.
            List<FortuneVector> diagramPoints = this.Points.Cast<IEnginePoint>().Select(point => new FortuneVector(point.X, point.Y)).ToList();

            // The catchment is cloned before projecting so the caller's polygon keeps its own
            // spatial reference. The property then holds the projected clone, so calling again
            // projects that clone.
            this.CatchmentPolygon = this.CatchmentPolygon.CreateClone<IEnginePolygon>();
            this.CatchmentPolygon.Project(this.CalculationSpatialReference);

            // The diagram is bounded by the catchment's envelope; the exact catchment outline is
            // applied later when each region is clipped.
            Extent diagramArea = this.CatchmentPolygon.ShapeExtent;

            // These are static settings, so they change the Fortune computation for every caller
            // in the process. They are set here on each build so that a value left by other code
            // does not carry over.
            FortuneComputation.ROUNDING_PRECISION = 8;
            FortuneComputation.PRECISION = 1e-8;

            VoronoiDiagramAreas diagramAreas = m_diagramBuilder.BuildDiagrams(diagramPoints, diagramArea);
            return this.ConvertToEsriPolygons(diagramPoints, diagramAreas);
        }

        /// <summary>
        /// Converts thiessen results to Esri polygon collection.
        /// </summary>
        /// <param name="diagramPoints">Source points.</param>
        /// <param name="diagramAreas">Thiessen calculation results.</param>
        /// <returns>Result Esri polygons.</returns>
        private IThiessenResultPolygonsCollection ConvertToEsriPolygons(List<FortuneVector> diagramPoints, VoronoiDiagramAreas diagramAreas) {
            IThiessenResultPolygonsCollection polygons = new ThiessenResultPolygonsCollection();
            foreach (VoronoiDiagramArea diagramArea in diagramAreas) {

                // IndexOf finds the first equal vector, so duplicate input points give the same
                // source index to every region they own. A point that is not found gives -1.
                int sourceIndex = diagramPoints.IndexOf(diagramArea.Owner);

                IList<IEnginePolygon> resultPolygons = this.PolygonConstructor.CreatePolygonByPoints(new List<IList<FortuneVector>>() { diagramArea.DiagramPoints.ToList() }, this.CatchmentPolygon, sourceIndex.ToString(CultureInfo.InvariantCulture));
                // A region that yields no polygon or an empty polygon after clipping is skipped,
                // so the result may hold fewer polygons than there are points.
                if (resultPolygons.Count == 0) {
                    continue;
                }

                IEnginePolygon resultPolygon = resultPolygons[0];
                if (resultPolygon.IsEmpty) {
                    continue;
                }

                polygons.Add(new ThiessenResultantPolygon(sourceIndex) {
                    Shape = resultPolygon
                });
            }

            return polygons;
        }
    }
}
