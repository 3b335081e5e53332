namespace Thiessen.Topology {
    using System.Collections.Generic;
    using System.Diagnostics;
    using Thiessen.CoreGeometry;
    using Thiessen.Topology.Construction;

    /// <summary>
    /// Implements simple thiessen polygon topolgycal construction.
    /// </summary>
    public class SimplePolygonTopology {
        /// <summary>
        /// Polygon shared constants.
        /// </summary>
        public const int ROUNDING_PRECISION = 3;
        /// <summary>
        /// These tolerances apply to topology work. They are coarser than the 1e-8 precision the
        /// diagram builder uses.
        /// </summary>
        public const double PRECISION = 1e-3;

        /// <summary>
        /// Handler of fake vertex corrections.
        /// </summary>
        private readonly IFakeVerticesHandler m_fakeVerticesHandler;

        /// <summary>
        /// Stores topology constructor.
        /// </summary>
        protected ISimplePolygonTopologyConstructor m_topologyConstructor;

        /// <summary>
        /// Stores topology content.
        /// </summary>
        protected ISimplePolygonTopologyContent m_topologyContent;

        /// <summary>
        /// Side polygon merger by to closest angle for outside polygons.
        /// </summary>
        protected ISidePolygonMerger m_sidePolygonMerger;

        /// <summary>
        /// Resplit polygon merger for fully outside polygons.
        /// </summary>
        protected IUnresolvedAreaSeparator m_resplitPolygonMerger;

        /// <summary>
        /// Vertex or side oscilation solver.
        /// </summary>
        protected IOscilationCursor m_oscilationCursor;

        /// <summary>
        /// Constrcutor
        /// </summary>
        public SimplePolygonTopology() {
            this.m_topologyConstructor = new SimplePolygonTopologyConstructor();
            this.m_oscilationCursor = new OscilationCursor();
            this.m_fakeVerticesHandler = new FakeVerticesHandler();
            this.m_sidePolygonMerger = new SidePolygonsToClosestMerger();
            this.m_resplitPolygonMerger = new UnresolvedAreaSeparator();
        }

        /// <summary>
        /// Gets built topology polygons for testing.
        /// </summary>
        internal IList<ISimpleTopologyRing> TopologyPolygonsForTesting {
            get { return m_topologyContent.TopologyRings; }
        }
        
        /// <summary>
        /// Builds the topological structure from polygons collection.
        /// </summary>
        /// <param name="members">Members.</param>
        public void BuildTopology(IThiessenResultPolygonsCollection members) {
            Stopwatch timer = new Stopwatch();
            timer.Start();
            // The topology must be built before the fake vertices are removed; the handler works
            // on the content built here. Every other member needs BuildTopology to have run first.
            this.m_topologyContent = this.m_topologyConstructor.BuildTopology(members);

            timer.Stop();
            timer.Reset();
            timer.Start();

            this.m_fakeVerticesHandler.TopologyContent = this.m_topologyContent;
            this.m_fakeVerticesHandler.RemoveFakeVertices();
            timer.Stop();
        }

        /// <summary>
        /// Generalize polygon side by stretching algorithm.
        /// </summary>
        /// <param name="maxOffset">Max stretching offset.</param>
        public void Generalize(double maxOffset) {
            foreach (ISimpleTopologyEdge edge in this.m_topologyContent.Edges) {
                // Ignore deleted or shared edges.
                if (edge.IsRemoved == false && edge.Left >= 0 && edge.Right >= 0) {
                    // Establish cursor on edge, this will be continue and deform.
                    this.m_oscilationCursor.Edge = edge;
                    // The oscillation tolerance is fixed at four times the generalization offset.
                    // For example, an offset of 2 gives 8.
                    this.m_oscilationCursor.OscilationTolerance = maxOffset * 4d;
                    this.m_oscilationCursor.GeneralizationTolerance = maxOffset;
                    this.m_oscilationCursor.EliminateOscilation();
                }
            }

            // Rings are rebuilt once, after all edges have been deformed, so that the polygons
            // reflect the new edge shapes.
            this.m_topologyContent.RefreshPolygonRings();
        }

        /// <summary>
        /// Constructs updated polygons from the topology.
        /// </summary>
        /// <returns>Constructed polygons.</returns>
        public IThiessenResultPolygonsCollection ConstructUpdatedPolygons() {
            return this.m_topologyContent.ConstructUpdatedPolygons();
        }
        
        /// <summary>
        /// Removes the outside geometries from given catchment polygon.
        /// </summary>
        /// <param name="binding">Geometries polygon indexes.</param>
        /// <returns>Constructed polygons.</returns>
        public IThiessenResultPolygonsCollection RemoveOutsideGeometries(IThiessenLineBindingCollection binding) {
            this.m_sidePolygonMerger.TopologyContent = this.m_topologyContent;
            return this.m_sidePolygonMerger.RemoveOutsideGeometries(binding);
        }

        /// <summary>
        /// Removes the outside geometries.
        /// </summary>
        /// <param name="binding">Catchment binding.</param>
        /// <param name="lineCollection">Line segments collection.</param>
        /// <param name="constructOptions">Current construction options.</param>
        /// <param name="forceSimplefiedGeneralization">Determines whether do forcing simplified thiessen calculation.</param>
        /// <returns>Constructed polygons.</returns>
        public IThiessenResultPolygonsCollection ResplitOutsideGeometries(IThiessenLineBindingCollection binding, IThiessenLineCollection lineCollection, ISimplifiedThiessenForLineConstructionOptions constructOptions, bool forceSimplefiedGeneralization) {
            this.m_resplitPolygonMerger.TopologyContent = this.m_topologyContent;
            this.m_resplitPolygonMerger.MainLineCollection = lineCollection;
            this.m_resplitPolygonMerger.Options = constructOptions;
            this.m_resplitPolygonMerger.ForceSimplifiedGeneralization = forceSimplefiedGeneralization;

            return this.m_resplitPolygonMerger.RemoveOutsideGeometries(binding);
        }
    }
}
