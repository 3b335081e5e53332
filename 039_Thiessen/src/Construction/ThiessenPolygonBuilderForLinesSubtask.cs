/*
 * Builds the Thiessen polygons for one sub-boundary. It takes the part of the task's line
 * collection for that sub-boundary, adds representation points, builds raw polygon data, and hands
 * it to the aggregator. Its two collaborators are checked before any work starts.
 */
using System;
using System.Diagnostics;

namespace Thiessen.Construction
{
    internal class ThiessenPolygonBuilderForLinesSubtask
    {
        public IEngineThiessenTaskDefinition TaskDefinition { get; set; }

        public ThiessenPolygonsCollectionConstructor PolygonCollectionConstructor { get; set; }

        private IThiessenLineCollection ThiessenLineCollection
        {
            get
            {
                return this.TaskDefinition.ThiessenLineCollection;
            }
        }

        public IRawThiessenDataAggregator RawDataAggregator { get; set; }

        public void BuildPolygonsForSubBoundary(IThiessenBoundary subBoundary)
        {
            if (PolygonCollectionConstructor == null)
            {
                throw new InvalidOperationException("Polygon collection constructor is not initialized");
            }
            if (RawDataAggregator == null)
            {
                throw new InvalidOperationException("RawDataAggregator is not initialized");
            }

            // Only the sub-collection for this sub-boundary goes into the construction below.
            var subCollection = this.ThiessenLineCollection.MakeSubcollectionByBoundary(subBoundary);

            // Points are added to the sub-collection before it is passed to MakeThiessenPolygons,
            // so the constructor works with them.
            subCollection.AddComplexRepresentationPoints();

            Stopwatch swConstructPolygons = new Stopwatch();
            swConstructPolygons.Start();
            var rawPolygonsData = this.PolygonCollectionConstructor.MakeThiessenPolygons(subCollection, subBoundary);
            swConstructPolygons.Stop();

            Stopwatch swRawData = new Stopwatch();
            swRawData.Start();
            // The aggregator is the one shared with the outer builder, so results from every
            // sub-boundary accumulate there.
            RawDataAggregator.AppendRawData(rawPolygonsData, subBoundary);
            swRawData.Stop();
        }
    }
}
