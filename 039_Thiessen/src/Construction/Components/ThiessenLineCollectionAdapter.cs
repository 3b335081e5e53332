/*
 * Base for adapters that turn source lines into the segments of a Thiessen line collection.
 * Subclasses build segments in MakeSegments, usually in the shared protected registry, and
 * FillCollection then replaces the target collection's segments with that result.
 */
using Thiessen.Core.Classic.Diagrams;
using Thiessen.CoreGeometry;

namespace Thiessen.Construction.Components
{

    /// <summary>
    ///     Base Thiessen line collection adapter class
    /// </summary>
    public abstract class ThiessenLineCollectionAdapter
    {
        /// <summary>
        ///     Tolerance
        /// </summary>
        public double Tolerance { get; private set; }

        /// <summary>
        ///     Thiessen boundary
        /// </summary>
        public IThiessenBoundary Boundary { get; set; }

        /// <summary>
        ///     Thiessen collection
        /// </summary>
        public IThiessenLineCollection LineCollection { get; set; }

        protected readonly ThiessenSegmentRegistry m_segmentRegistry = new ThiessenSegmentRegistry();

        protected ThiessenLineCollectionAdapter(double tolerance) 
        {
            Tolerance = tolerance;
        }        

        /// <summary>
        /// LineCollection must be set and must implement IThiessenLineCollectionEdit before this
        /// call, or the cast fails.
        /// </summary>
        public void FillCollection()
        {
            var segments = MakeSegments();
            ((IThiessenLineCollectionEdit)LineCollection).SetSegments(segments.ThiessenSegments);
        }

        protected abstract IThiessenSegmentRegistry MakeSegments();
    }
}
